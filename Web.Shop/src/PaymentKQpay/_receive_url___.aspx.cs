/*
 * Handles the payment provider's result call for the pay method named KQ. It reads the returned
 * fields and rebuilds the signed string from them plus the stored certificate key. It then
 * compares that string's MD5 with signMsg. When they match and the result code is 10, it marks the
 * order paid at most once, credits commission through UserCenter.SavePaySuccess and queues status
 * updates. The other outcomes set rtnOk to 1 and rtnUrl to NotifyURL with a message; the early
 * return leaves them at 0 and empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.DBUtility;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using System.Collections.Generic;
using Web.Shop.Data;

namespace Web.Shop.PaymentKQpay
{
    public partial class PayReceive : System.Web.UI.Page
    {
        public int rtnOk = 0;
        public string rtnUrl = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            PayMethod pmethod = new PayMethod();
            VELTALIX.Shop.Model.PayMethod model = new VELTALIX.Shop.Model.PayMethod();
            int pid = pmethod.GetPayMethodIDByName("KQ");
            // The certificate key and NotifyURL come from the stored pay method named KQ; the key
            // itself never travels in the request.
            model = pmethod.GetModel(pid);

            // Request[...] searches query string, form, cookies and server variables; each of
            // these fields must be present, since ToString on a missing one throws.
            string merchantAcctId = Request["merchantAcctId"].ToString().Trim();
            string key = model.CertKey;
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
            string merchantSignMsgVal = "";
            // Fields are joined in this fixed order with the key last; any other order or set of
            // fields yields a different hash, and empty values are left out by appendParam.
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "merchantAcctId", merchantAcctId);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "version", version);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "language", language);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "signType", signType);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "payType", payType);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "bankId", bankId);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "orderId", orderId);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "orderTime", orderTime);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "orderAmount", orderAmount);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "dealId", dealId);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "bankDealId", bankDealId);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "dealTime", dealTime);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "payAmount", payAmount);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "fee", fee);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "ext1", ext1);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "ext2", ext2);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "payResult", payResult);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "errCode", errCode);
            merchantSignMsgVal = appendParam(merchantSignMsgVal, "key", key);
            // GetMD5 returns lowercase hex; the comparison below upper-cases both sides, so the
            // case of signMsg does not matter.
            string merchantSignMsg = GetMD5(merchantSignMsgVal, "utf-8");

            if (signMsg.ToUpper() == merchantSignMsg.ToUpper())
            {
                switch (payResult)
                {
                    case "10":
                        ///支付成功
                        ////////////////////////////////////////////
                        DataTable dt = new DataTable();
                        List<string> SQLStringList = new List<string>();
                        // Single quotes are doubled so the id stays inside the quoted literals of
                        // the statements built by concatenation.
                        string safeOrderId = orderId.Replace("'", "''");
                        SQLStringList.Add("update SYS_Order set O_Status=1 where O_ID='" + safeOrderId + "'");
                        dt = DbHelperSQL.Query("select * from SYS_Order where O_ID='" + safeOrderId + "'").Tables[0]; //得到订单
                        // Order work runs only when exactly one row has this id; no row or several
                        // rows skip it, yet the success message is still set below.
                        if (dt.Rows.Count == 1)
                        {
                            //只在订单未付款且实付(分)不少于应付时标记已付款，由更新的行数决定
                            if (DbHelperSQL.ExecuteSql("update SYS_Order set O_Status=1 where O_ID=@O_ID and O_Status=0 and O_UpdateTotal*100<=@payAmount", new SqlParameter("@O_ID", orderId), new SqlParameter("@payAmount", decimal.Parse(payAmount))) == 0) { return; }
                            // Reaching here means the order was unpaid and the conditional update
                            // has just set status 1. A repeated notification, or a payAmount below
                            // O_UpdateTotal times 100, returns early instead; for example, 12.50
                            // needs at least 1250.
                            string setprice = dt.Rows[0]["O_UpdateTotal"].ToString();
                            string stype = dt.Rows[0]["o_type"].ToString();
                            string uID = dt.Rows[0]["O_UserID"].ToString();
                            //增加佣金返利
                            string sparan = (new Members().GetSpreader(int.Parse(uID)));
                            Web.Shop.Data.UserCenter us = new Web.Shop.Data.UserCenter();
                            long ltype = 10; //佣金金额是加法运算
                            // When SavePaySuccess returns 0, a status-6 update is queued after the
                            // status-1 one, and both are handed to ExecuteSqlTran together.
                            if (us.SavePaySuccess(ltype, int.Parse(uID), Decimal.Parse(setprice), int.Parse(stype), sparan, 3) == 0)
                            {
                                SQLStringList.Add("update SYS_Order set O_Status=6 where O_ID='" + safeOrderId + "'");
                            }
                            DbHelperSQL.ExecuteSqlTran(SQLStringList);
                        }
                        ///////////////////
                        rtnOk = 1;
                        // Each outcome points rtnUrl at the stored NotifyURL with a different msg
                        // value, and rtnOk is 1 on all three.
                        rtnUrl = model.NotifyURL + "?msg=支付成功";
                        break;
                    default:
                        rtnOk = 1;
                        rtnUrl = model.NotifyURL + "?msg=支付失败";
                        break;
                }
            }
            else
            {
                rtnOk = 1;
                rtnUrl = model.NotifyURL + "?msg=错误";
            }
        }
        /// <summary>
        /// Joins name=value pairs with '&amp;', skipping empty values and putting no separator
        /// before the first pair. Starting from "", version "" then orderId "A1" gives
        /// "orderId=A1", and a later fee "5" gives "orderId=A1&amp;fee=5".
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
        /// Hashes the text in the named encoding and writes each byte as two lowercase hex digits;
        /// PadLeft turns a byte of 10 into "0a", keeping the result at 32 characters.
        /// </summary>
        private static string GetMD5(string dataStr, string codeType)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] pwdByte = md5.ComputeHash(System.Text.Encoding.GetEncoding(codeType).GetBytes(dataStr));
            StringBuilder sBuilder = new StringBuilder(32);

            for (int i = 0; i < pwdByte.Length; i++)
            {
                sBuilder.Append(pwdByte[i].ToString("x").PadLeft(2, '0'));
            }
            return sBuilder.ToString();
        }


    }
}
