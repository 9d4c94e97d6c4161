/*
 * Prepares and signs the hidden form fields for a KQ gateway payment. Page_Load checks the session
 * and decrypts the product name, note and amount from the query string. It shows the bank, order
 * and payer on labels, then fills each hidden input from PayMethod row 2 and fixed values.
 * appendParam chains the same values in a fixed order with CertKey last, and GetMD5's uppercase
 * hash goes into signMsg. The url field exposes the gateway's ServerURL. PayReceive uses the same
 * chaining and hashing for the returned fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.DBUtility;

namespace VELTALIX.Shop.AgentS.PaymentKQpay
{
    public partial class PaySend : System.Web.UI.Page
    {
        private string m_UserID;//会员编码
        public string url;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without AgentName in session, an alert sends the user to login.aspx and the request
            // ends.
            if (!(Session["AgentName"] != null && Session["AgentName"] != null))
            {
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx';</script>");
                Response.End();
                return;
            }

            string orderid = Request.QueryString["tradeno"];
            string pro = Request.QueryString["proname"];
            pro = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(pro);
            string note = Request.QueryString["note"];
            note = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(note);
            string money = Request.QueryString["money"];
            money = VELTALIX.Shop.DBUtility.DESEncrypt.Decrypt(money);
            string Bank = Request.QueryString["bank"];

            VELTALIX.Shop.BLL.Bank thebank = new VELTALIX.Shop.BLL.Bank();
            VELTALIX.Shop.Model.Bank theMbank = new VELTALIX.Shop.Model.Bank();
            // The bank code from the query string is used both to look up the displayed bank name
            // and as bankId.
            this.lblbank.Text = thebank.GetModel(Bank).BankName;
            // The order ID comes from the query string, so it is HTML-encoded before display; the
            // amount label shows the decrypted value.
            this.Lab_orderId.Text = HttpUtility.HtmlEncode(orderid);
            this.Lab_orderAmount.Text = money;
            this.Lab_payerName.Text = Session["AgentName"].ToString();

            //参数值初始化，构造出签名所需的原始加密串myChainStr
            m_UserID = Session["AgentName"].ToString();
            DateTime nowTime = DateTime.Now;

            VELTALIX.Shop.BLL.PayMethod tpay = new VELTALIX.Shop.BLL.PayMethod();
            VELTALIX.Shop.Model.PayMethod tpayModel = new VELTALIX.Shop.Model.PayMethod();
            // PayMethod row 2 supplies ServerURL, Account and CertKey.
            tpayModel = tpay.GetModel(2);

            // ServerURL is exposed through the public url field.
            url = tpayModel.ServerURL;
            string bgUrlValue = "http://pay.sample-game.example/PaymentAlipay/Ali_notify_url.aspx";

            merchantAcctId.Value = tpayModel.Account;
            string key = tpayModel.CertKey;
            inputCharset.Value = "1";
            bgUrl.Value = bgUrlValue;
            version.Value = "v2.0";
            language.Value = "1";
            signType.Value = "1";
            payerName.Value = m_UserID;
            payerContactType.Value = "1";
            payerContact.Value = "";
            orderId.Value = orderid;
            orderAmount.Value = ((Convert.ToDouble(money)) * 100).ToString();
            // A fourteen-digit local timestamp running from year to second, with no separators.
            orderTime.Value = nowTime.ToString("yyyyMMddHHmmss");
            productName.Value = "";
            productNum.Value = "1";
            productId.Value = "";
            productDesc.Value = "游戏充值";
            ext1.Value = "";
            ext2.Value = "";
            payType.Value = "10";
            bankId.Value = Bank;
            redoFlag.Value = "1";
            pid.Value = "";

            // Each pair must equal the hidden field actually posted, or the gateway's check fails.
            // Pairs with empty values (payerContact, productName, productId, ext1, ext2, pid) are
            // dropped by appendParam. pageUrl is not assigned in this method, so its chained value
            // is whatever the hidden field already holds.
            string myChainStr = "";
            myChainStr = appendParam(myChainStr, "inputCharset", "1");
            myChainStr = appendParam(myChainStr, "pageUrl", pageUrl.Value);
            myChainStr = appendParam(myChainStr, "bgUrl", bgUrlValue);
            myChainStr = appendParam(myChainStr, "version", "v2.0");
            myChainStr = appendParam(myChainStr, "language", "1");
            myChainStr = appendParam(myChainStr, "signType", "1");
            myChainStr = appendParam(myChainStr, "merchantAcctId", merchantAcctId.Value);
            myChainStr = appendParam(myChainStr, "payerName", m_UserID);
            myChainStr = appendParam(myChainStr, "payerContactType", "1");
            myChainStr = appendParam(myChainStr, "payerContact", "");
            myChainStr = appendParam(myChainStr, "orderId", orderId.Value);
            myChainStr = appendParam(myChainStr, "orderAmount", orderAmount.Value);
            myChainStr = appendParam(myChainStr, "orderTime", orderTime.Value);
            myChainStr = appendParam(myChainStr, "productName", "");
            myChainStr = appendParam(myChainStr, "productNum", "1");
            myChainStr = appendParam(myChainStr, "productId", "");
            myChainStr = appendParam(myChainStr, "productDesc", "游戏充值");
            myChainStr = appendParam(myChainStr, "ext1", "");
            myChainStr = appendParam(myChainStr, "ext2", "");
            myChainStr = appendParam(myChainStr, "payType", payType.Value);
            myChainStr = appendParam(myChainStr, "bankId", bankId.Value);
            myChainStr = appendParam(myChainStr, "redoFlag", redoFlag.Value);
            myChainStr = appendParam(myChainStr, "pid", "");
            // The key is added last and is never written to a hidden field. The resulting hash is
            // upper-cased into signMsg, and PayReceive compares signatures without regard to case.
            myChainStr = appendParam(myChainStr, "key", tpayModel.CertKey);


            //signMsg签名字符串不可空，且涉及到中文，注意使用的编码格式
            signMsg.Value = GetMD5(myChainStr, "utf-8").ToUpper();
        }

        /// <summary>
        /// Same chaining rule as in PayReceive: empty values are skipped, and "&amp;" separates
        /// pairs only after the first.
        /// </summary>
        private string appendParam(string returnStr, string paramId, string paramValue)
        {

            if (returnStr == "")
            {
                if (paramValue != "")
                {
                    returnStr = paramId + "=" + paramValue;
                }
            }
            else
            {
                if (paramValue != "")
                {
                    returnStr += "&" + paramId + "=" + paramValue;
                }
            }


            return returnStr;
        }
        /// <summary>
        /// Returns 32 lowercase hex characters, two per hash byte, with zero-padding for values
        /// below 16.
        /// </summary>
        private static string GetMD5(string dataStr, string codeType)
        {
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(System.Text.Encoding.GetEncoding(codeType).GetBytes(dataStr));

            System.Text.StringBuilder sb = new System.Text.StringBuilder(32);
            for (int i = 0; i < result.Length; i++)
                sb.Append(result[i].ToString("x").PadLeft(2, '0')); return sb.ToString();
        }
    }
}
