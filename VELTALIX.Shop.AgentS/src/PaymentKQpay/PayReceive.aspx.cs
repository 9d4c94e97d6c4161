/*
 * Receives the KQ gateway's payment result and verifies it before updating the order. Page_Load
 * loads the gateway settings from the PayMethod row found by name. It rebuilds the signed chain
 * from the returned fields in a fixed order, with CertKey last, and hashes it with GetMD5. It then
 * compares the result with signMsg, ignoring case. On a match with payResult 10, the reported
 * amount is checked against the order and the status is set to 6. The public fields rtnOk and
 * rtnUrl carry the outcome out of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.DBUtility;
using System.Data;
using System.Globalization;

namespace VELTALIX.Shop.AgentS.PaymentKQpay
{
    public partial class PayReceive : System.Web.UI.Page
    {
        /// <summary>
        /// Stays 0 until an outcome is chosen. Every branch sets it to 1 except the early return
        /// for an order already at status 1.
        /// </summary>
        public int rtnOk = 0;
        public string rtnUrl = "";

        protected void Page_Load(object sender, EventArgs e)
        {

            VELTALIX.Shop.BLL.PayMethod tpay = new VELTALIX.Shop.BLL.PayMethod();
            VELTALIX.Shop.Model.PayMethod tpayModel = new VELTALIX.Shop.Model.PayMethod();
            int id = tpay.GetPayMethodIDByName("KQ");
            tpayModel = tpay.GetModel(id);


            // Request looks in the query string, form, cookies and server variables, so these
            // fields can arrive by either GET or POST.
            string merchantacctid = Request["merchantAcctId"].ToString().Trim();
            string key = tpayModel.CertKey;
            string version = Request["version"].ToString().Trim();
            string language = Request["language"].ToString().Trim();
            string signType = Request["signType"].ToString().Trim();
            string payType = Request["payType"].ToString().Trim();
            string bankId = Request["bankId"].ToString().Trim();
            string orderId = Request["orderId"].ToString().Trim();
            string orderTime = Request["orderTime"].ToString().Trim();
            string orderAmount = Request["orderAmount"].ToString().Trim();
            string dealId = Request["dealId"].ToString().Trim();
            string bankDealId = Request["bankDealId"].ToString().Trim();
            string dealTime = Request["dealTime"].ToString().Trim();
            string payAmount = Request["payAmount"].ToString().Trim();
            string fee = Request["fee"].ToString().Trim();
            string ext1 = Request["ext1"].ToString().Trim();
            string ext2 = Request["ext2"].ToString().Trim();
            string payResult = Request["payResult"].ToString().Trim();
            string errCode = Request["errCode"].ToString().Trim();
            string signMsg = Request["signMsg"].ToString().Trim();

            // The order of these calls fixes the exact text the signature covers, so reordering
            // them changes the hash. Empty values are dropped entirely. For example, with ext1
            // empty the chain goes from ...&fee=0&ext2=... straight on, with no ext1 pair.
            string myChainStr = "";
            myChainStr = appendParam(myChainStr, "merchantAcctId", merchantacctid);
            myChainStr = appendParam(myChainStr, "version", version);
            myChainStr = appendParam(myChainStr, "language", language);
            myChainStr = appendParam(myChainStr, "signType", signType);
            myChainStr = appendParam(myChainStr, "payType", payType);
            myChainStr = appendParam(myChainStr, "bankId", bankId);
            myChainStr = appendParam(myChainStr, "orderId", orderId);
            myChainStr = appendParam(myChainStr, "orderTime", orderTime);
            myChainStr = appendParam(myChainStr, "orderAmount", orderAmount);
            myChainStr = appendParam(myChainStr, "dealId", dealId);
            myChainStr = appendParam(myChainStr, "bankDealId", bankDealId);
            myChainStr = appendParam(myChainStr, "dealTime", dealTime);
            myChainStr = appendParam(myChainStr, "payAmount", payAmount);
            myChainStr = appendParam(myChainStr, "fee", fee);
            myChainStr = appendParam(myChainStr, "ext1", ext1);
            myChainStr = appendParam(myChainStr, "ext2", ext2);
            myChainStr = appendParam(myChainStr, "payResult", payResult);
            myChainStr = appendParam(myChainStr, "errCode", errCode);
            // The key comes from the stored CertKey and is never among the returned fields; it is
            // added last, after errCode.
            myChainStr = appendParam(myChainStr, "key", key);

            string chainVal = GetMD5(myChainStr, "utf-8");

            // Both sides are upper-cased, so a hex signature in either case matches.
            if (signMsg.ToUpper() == chainVal.ToUpper())
            {

                switch (payResult)
                {
                    case "10"://支付成功
                        DataTable dt;
                        List<string> orderlistsql;

                        dt = new DataTable();
                        orderlistsql = new List<string>();
                        dt = DbHelperSQL.Query("select * from SYS_Order where O_ID='" + orderId.Replace("'", "''") + "'").Tables[0];
                        if (dt.Rows.Count == 1)
                        {
                            // An order already at status 1 ends the request without setting rtnOk
                            // or rtnUrl.
                            if (dt.Rows[0]["O_Status"].ToString() == "1")
                                return;

                            decimal reportedAmount, orderTotal;
                            // The gateway amount is in hundredths of the order total, so an
                            // O_UpdateTotal of 12.50 must be reported as 1250. A parse failure or
                            // mismatch picks the failure message, and break leaves the switch
                            // before any update.
                            if (!decimal.TryParse(orderAmount, NumberStyles.Number, CultureInfo.InvariantCulture, out reportedAmount)
                                || !decimal.TryParse(dt.Rows[0]["O_UpdateTotal"].ToString(), out orderTotal)
                                || reportedAmount != orderTotal * 100)
                            {
                                this.rtnOk = 1;
                                this.rtnUrl = tpayModel.NotifyURL + "?msg=支付失败";
                                break;
                            }

                            // Status 6 is written through ExecuteSqlTran.
                            orderlistsql.Add("update SYS_Order set O_Status=6 where O_ID='" + orderId.Replace("'", "''") + "'");

                            DbHelperSQL.ExecuteSqlTran(orderlistsql);
                        }

                        // This point is also reached when the lookup finds zero or several orders,
                        // so the success message is set even though no row changed.
                        this.rtnOk = 1;
                        this.rtnUrl = tpayModel.NotifyURL + "?msg=支付成功";
                        break;
                    // Any payResult other than 10 yields the failure message.
                    default:
                        this.rtnOk = 1;
                        this.rtnUrl = tpayModel.NotifyURL + "?msg=支付失败";
                        break;

                }
            }
            else
            {
                // A signature mismatch yields the error message and nothing is read from the
                // database.
                this.rtnOk = 1;
                this.rtnUrl = tpayModel.NotifyURL + "?msg=错误";

            }



        }

        /// <summary>
        /// Skips empty values and adds "&amp;" only once the chain already holds a pair. For
        /// example, "" then a=1 gives "a=1", then b="" leaves it as is, then c=2 gives
        /// "a=1&amp;c=2".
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
        /// Encodes the text with the named encoding and hashes it. Each byte is written as two
        /// lowercase hex digits, for example byte 10 becomes "a", padded to "0a", giving 32
        /// characters in all.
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
