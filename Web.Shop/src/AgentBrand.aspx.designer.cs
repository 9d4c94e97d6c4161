namespace Web.Shop
{
    public partial class AgentBrand
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Repeater rptABrand;
        protected global::System.Web.UI.WebControls.Literal LiteralTips;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
