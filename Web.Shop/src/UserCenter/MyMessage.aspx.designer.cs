namespace Web.Shop.UserCenter
{
    public partial class MyMessage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.LinkButton lBtnRead;
        protected global::System.Web.UI.WebControls.LinkButton lBtnNoRead;
        protected global::System.Web.UI.WebControls.Repeater rptMessage;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
