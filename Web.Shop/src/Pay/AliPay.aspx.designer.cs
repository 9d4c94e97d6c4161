namespace Web.Shop.Pay
{
    public partial class AliPay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
