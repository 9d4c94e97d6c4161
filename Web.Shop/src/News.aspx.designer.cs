namespace Web.Shop
{
    public partial class News
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.Shop.UserControls.PageTop PageTop;

        protected global::System.Web.UI.WebControls.Literal LiteralTitle;

        protected global::System.Web.UI.WebControls.Literal LiteralArticle;

        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
