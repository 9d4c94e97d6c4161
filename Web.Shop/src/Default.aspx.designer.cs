namespace Web.Shop
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Literal LiteralTitle;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::Web.Shop.UserControls.PageAdv PageAdv;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
