namespace Web.Shop.UserCenter
{
    public partial class OutRebates
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Shop.UserControls.PageTop PageTop;
        protected global::System.Web.UI.WebControls.Literal LitealSpend;
        protected global::System.Web.UI.WebControls.Literal LitealYuE;
        protected global::System.Web.UI.WebControls.TextBox txtCounts;
        protected global::System.Web.UI.WebControls.ImageButton imgPay;
        protected global::Web.Shop.UserControls.PageFoot PageFoot;
    }
}
