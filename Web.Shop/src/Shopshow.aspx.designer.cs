namespace Web.Shop
{
    public partial class Shopshow
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralShopTitle;
        protected global::System.Web.UI.WebControls.Literal LiteralProductLargePic;
        protected global::System.Web.UI.WebControls.Literal LiteralShopShowTitle;
        protected global::System.Web.UI.WebControls.Literal LiteralShopIntrModel;
        protected global::System.Web.UI.WebControls.Literal LiteralShopParameterModel;
        protected global::System.Web.UI.WebControls.Literal LiteralShopAddress;
        protected global::System.Web.UI.WebControls.Literal LiteralProInfo;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
