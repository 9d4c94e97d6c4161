namespace Web.Shop.UserCenter
{
    public partial class OtherShop
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LiteralShop;
        protected global::System.Web.UI.WebControls.TextBox txtMoney;
        protected global::System.Web.UI.WebControls.ImageButton imgUpdateRecord;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
