namespace Web.Shop
{
    public partial class errors
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
