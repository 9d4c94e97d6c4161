namespace VELTALIX.Shop.AgentS.PaymentKQpay
{
    public partial class PaySend
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden inputCharset;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bgUrl;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden pageUrl;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden version;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden language;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden signType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden signMsg;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden merchantAcctId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden payerName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden payerContactType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden payerContact;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden orderId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden orderAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden orderTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden productName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden productNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden productId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden productDesc;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ext1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ext2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden payType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden bankId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden redoFlag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden pid;
        protected global::System.Web.UI.WebControls.Label lblbank;
        protected global::System.Web.UI.WebControls.Label Lab_orderId;
        protected global::System.Web.UI.WebControls.Label Lab_orderAmount;
        protected global::System.Web.UI.WebControls.Label Lab_payerName;
    }
}
