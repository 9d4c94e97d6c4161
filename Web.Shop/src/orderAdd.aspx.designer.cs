namespace Web.Shop
{
    public partial class orderAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtEndPrice;
        protected global::System.Web.UI.WebControls.Literal LiteralAddress;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralOrderList;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
