namespace Web.Shop
{
    public partial class shoppingCart
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralShopCart;
        protected global::System.Web.UI.WebControls.Literal LiteralAddOrder;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
