/*
 * Prepares a signed payment request for an online payment gateway. Page_Load first requires a
 * logged-in user id, taken from a cookie or the session. It then reads the trade number and bank
 * as plain query values, and the product name, note and amount DES-encrypted. It loads the gateway
 * settings from pay method record 2 and fills the hidden inputs. Finally it joins the same values
 * into a name=value string ending with the key, and stores that string's upper-case MD5 hex in
 * signMsg.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VELTALIX.Shop.DBUtility;
using Web.Shop.Data;
using System.Web;

namespace Web.Shop.PaymentKQpay
{
    public class PaySend : System.Web.UI.Page
    {
        /// <summary>
        /// Gateway server address taken from the pay method record; it is public so the page can
        /// read it.
        /// </summary>
        public string url;
        /// <summary>
        /// Filled by AuthenticateUser; both account lookups in Page_Load rely on it being set
        /// first.
        /// </summary>
        private string m_UserID;

        #region 控件
        protected HtmlForm form1;
        protected HtmlInputHidden inputCharset;
        protected HtmlInputHidden bgUrl;
        protected HtmlInputHidden pageUrl;
        protected HtmlInputHidden version;
        protected HtmlInputHidden language;
        protected HtmlInputHidden signType;
        protected HtmlInputHidden signMsg;
        protected HtmlInputHidden merchantAcctId;
        protected HtmlInputHidden payerName;
        protected HtmlInputHidden payerContactType;
        protected HtmlInputHidden payerContact;
        protected HtmlInputHidden orderId;
        protected HtmlInputHidden orderAmount;
        protected HtmlInputHidden orderTime;
        protected HtmlInputHidden productName;
        protected HtmlInputHidden productNum;
        protected HtmlInputHidden productId;
        protected HtmlInputHidden productDesc;
        protected HtmlInputHidden ext1;
        protected HtmlInputHidden ext2;
        protected HtmlInputHidden payType;
        protected HtmlInputHidden bankId;
        protected HtmlInputHidden redoFlag;
        protected HtmlInputHidden pid;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected Label Lab_orderId;
        protected Label Lab_orderAmount;
        protected Label Lab_payerName;
        protected Web.Shop.UserControls.PageFoot PageFoot;
        #endregion

        #region Page_Load
        /// <summary>
		/// Page_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This call must come first. On failure it writes a redirect script and ends the
            // response, so no later line runs. On success it sets m_UserID.
            AuthenticateUser();
            //得到参数
            string tradeno = Request.QueryString["tradeno"];
            string proname = Request.QueryString["proname"];
            proname = DESEncrypt.Decrypt(proname);

            string note = Request.QueryString["note"];
            note = DESEncrypt.Decrypt(note);

            string money = Request.QueryString["money"];
            money = DESEncrypt.Decrypt(money);

            string bank = Request.QueryString["bank"];

            Lab_orderId.Text = tradeno;
            Lab_orderAmount.Text = money;
            Lab_payerName.Text = User_BaseInfo.User_BaseInfo_GetUserAcc(m_UserID);

            string UserName = User_BaseInfo.User_BaseInfo_GetUserAcc(m_UserID);

            DateTime orderdate = DateTime.Now;

            //得到在线支付网关信息
            VELTALIX.Shop.BLL.Bank banbll = new VELTALIX.Shop.BLL.Bank();

            VELTALIX.Shop.BLL.PayMethod bllPayMethod = new VELTALIX.Shop.BLL.PayMethod();
            VELTALIX.Shop.Model.PayMethod modelPayMethod = new VELTALIX.Shop.Model.PayMethod();
            // Record 2 supplies the gateway server URL, the background return URL, the merchant
            // account and the signing key.
            modelPayMethod = bllPayMethod.GetModel(2);
            url = modelPayMethod.ServerURL;

            string bllurl = modelPayMethod.ReturnURL;
            merchantAcctId.Value = modelPayMethod.Account;
            string key = modelPayMethod.CertKey;


  

            inputCharset.Value = "1";
            bgUrl.Value = bllurl;
            version.Value = "v2.0";
            language.Value = "1";
            signType.Value = "1";
            payerName.Value = UserName;
            payerContactType.Value = "1";
            payerContact.Value = "";
            orderId.Value = tradeno;
            // The gateway receives the amount scaled by 100; for example, a decrypted money value
            // of 12.5 becomes 1250.
            orderAmount.Value = (Convert.ToDouble(money) * 100).ToString();
            // Local time written as year through seconds with no separators, which gives 14
            // digits.
            orderTime.Value = orderdate.ToString("yyyyMMddHHmmss");
            productName.Value = "";
            productNum.Value = "1";
            productId.Value = "";
            productDesc.Value = "游戏充值";
            ext1.Value = "";
            ext2.Value = "";

            payType.Value = "10";

            bankId.Value = bank;
            redoFlag.Value = "1";
            pid.Value = "";

            // The signed string lists the parameters in this fixed order and repeats the hidden
            // field values. appendParam skips empty values, so payerContact, productName,
            // productId, ext1, ext2 and pid never appear, and pageUrl appears only when it has a
            // value.
            string src = "";
            src = appendParam(src, "inputCharset", "1");
            src = appendParam(src, "pageUrl", pageUrl.Value);
            src = appendParam(src, "bgUrl", bllurl);
            src = appendParam(src, "version", "v2.0");
            src = appendParam(src, "language", "1");
            src = appendParam(src, "signType", "1");
            src = appendParam(src, "merchantAcctId", merchantAcctId.Value);
            src = appendParam(src, "payerName", UserName);
            src = appendParam(src, "payerContactType", "1");
            src = appendParam(src, "payerContact", "");
            src = appendParam(src, "orderId", orderId.Value);
            src = appendParam(src, "orderAmount", orderAmount.Value);
            src = appendParam(src, "orderTime", orderTime.Value);
            src = appendParam(src, "productName", "");
            src = appendParam(src, "productNum", "1");
            src = appendParam(src, "productId", "");
            src = appendParam(src, "productDesc", "游戏充值");
            src = appendParam(src, "ext1", "");
            src = appendParam(src, "ext2", "");
            src = appendParam(src, "payType", payType.Value);
            src = appendParam(src, "bankId", bankId.Value);
            src = appendParam(src, "redoFlag", redoFlag.Value);
            src = appendParam(src, "pid", "");
            // The key is appended last and goes only into the signed string, never into a hidden
            // field.
            src = appendParam(src, "key", modelPayMethod.CertKey);

            signMsg.Value = GetMD5(src, "utf-8").ToUpper();
        }
        #endregion

        #region 加密
        /// <summary>
        /// Adds paramId=paramValue, preceded by &amp; unless returnStr is still empty; an empty
        /// value leaves returnStr unchanged. Example: ("", "a", "1") gives "a=1", then ("a=1", "b",
        /// "") stays "a=1", then ("a=1", "c", "x") gives "a=1&amp;c=x". Values are not URL-encoded,
        /// and a null value is not equal to "" so it adds "name=".
        /// </summary>
        private string appendParam(string returnStr, string paramId, string paramValue)
        {
            if (returnStr != "")
            {
                if (paramValue != "")
                {
                    returnStr += "&" + paramId + "=" + paramValue;
                }
            }
            else
            {

                if (paramValue != "")
                {
                    returnStr = paramId + "=" + paramValue;
                }
            }
            return returnStr;
        }

        /// <summary>
        /// 参数值采用utf-8的格式进行org.apache.commons.codec.digest.DigestUtils.md5Hex加密。
        /// </summary>
        /// <param name="dataStr">原数据字符串</param>
        /// <param name="codeType">编码方式</param>
        /// <returns></returns>
        private static string GetMD5(string dataStr, string codeType)
        {
            // Hashes the bytes of dataStr in the named encoding. Each of the 16 hash bytes is
            // written as two lower-case hex digits, padded so that 0x0a gives "0a", for 32
            // characters in all.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(Encoding.GetEncoding(codeType).GetBytes(dataStr));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < t.Length; i++)
            {
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        #endregion

        #region 会员登陆验证
        /// <summary>
        /// When the browser reports cookie support, reads the user id from the cookie's UserID
        /// value; otherwise reads it from the session. If neither gives a non-empty id, it writes
        /// an alert script that sends the browser to the login page and then ends the response.
        /// </summary>
        private void AuthenticateUser()
        {
            bool Authenticated = false;
            if (Request.Browser.Cookies)
            {
                HttpCookie ck = Request.Cookies["dravivan"];
                if (ck != null && !string.IsNullOrEmpty(ck.Values["UserID"].ToString()))
                {
                    Authenticated = true;
                    m_UserID = ck.Values["UserID"].ToString();
                }

            }
            else
            {
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    Authenticated = true;
                    m_UserID = Session["dravivanUserID"].ToString();
                }
            }
            if (!Authenticated)
            {
                //NoAuthenticated
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='/UserCenter/Login.aspx?returl=/userCenter/home.aspx';</script>");
                Response.End();
            }
        }
        #endregion
    }
}
