namespace Web.Shop
{
    public partial class Mall
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Repeater rptShop;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
