namespace Web.Shop
{
    public partial class Agent
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
