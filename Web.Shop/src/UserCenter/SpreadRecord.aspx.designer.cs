namespace Web.Shop.UserCenter
{
    public partial class SpreadRecord
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Panel PanelList;
        protected global::System.Web.UI.WebControls.Repeater rptSpreadList;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.WebControls.Panel detailPanel;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.Repeater rptOrderDetails;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
