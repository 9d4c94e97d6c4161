namespace Web.Shop
{
    public partial class Productshow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPro;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtProPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtProParam0;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralProductTitle;
        protected global::System.Web.UI.WebControls.Literal LiteralProductLargePic;
        protected global::System.Web.UI.WebControls.Literal LiteralProductSmallPic;
        protected global::System.Web.UI.WebControls.Literal LiteralProductShowTitle;
        protected global::System.Web.UI.WebControls.Literal LiteralProductShowTitleInfo;
        protected global::System.Web.UI.WebControls.Literal LiteralProductIntrModel;
        protected global::System.Web.UI.WebControls.Literal LiteralProductParameterModel;
        protected global::System.Web.UI.WebControls.Literal LiteralNo;
        protected global::System.Web.UI.WebControls.Literal LiteralMarkPrice;
        protected global::System.Web.UI.WebControls.Literal LiteralShopPrice;
        protected global::System.Web.UI.WebControls.Literal LiteralParam;
        protected global::System.Web.UI.WebControls.Literal LiteralStock;
        protected global::System.Web.UI.WebControls.Literal LiteralSellCount;
        protected global::System.Web.UI.WebControls.Literal LiteralDelivery;
        protected global::System.Web.UI.WebControls.Literal LiteralProInfo;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
