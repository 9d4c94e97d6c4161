namespace Web.Shop
{
    public partial class orderShowEndPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralOrderByInfo;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
