/*
 * Handles Alipay's asynchronous payment notice. GetRequestPost copies every posted field into a
 * SortedDictionary, and Notify.Verify checks it together with notify_id and sign. A verified
 * notice with a finished or successful trade status loads the order by O_ID. The order is marked
 * status 4 when the paid total equals O_UpdateTotal. The reply is the bare word "success" for
 * verified notices and "fail" when verification fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Net.Security;
using Com.Alipay;
using System.Collections.Specialized;
using System.Globalization;


namespace VELTALIX.Shop.AgentS.Pay
{
    public partial class Ali_notify_url : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SortedDictionary<string, string> sPara = GetRequestPost();

            // With no posted fields at all, a plain message is written instead of "success" or
            // "fail".
            if (sPara.Count > 0)//判断是否有带返回参数
            {

                Notify aliNotify = new Notify();
                //验证成功
                if (aliNotify.Verify(sPara, Request.Form["notify_id"], Request.Form["sign"]))
                {
                    string trade_no = Request.Form["trade_no"];      //支付宝交易号
                    string order_no = Request.Form["out_trade_no"];    //获取订单号
                    string total_fee = Request.Form["total_fee"];      //获取总金额
                    string subject = Request.Form["subject"];//商品名称、订单名称
                    string body = Request.Form["body"];//商品描述、订单备注、描述
                    string trade_status = Request.Form["trade_status"];//交易状态
                    // Verified notices with any other status are answered with "success" without
                    // touching the order.
                    if (Request.Form["trade_status"] == "TRADE_FINISHED" || Request.Form["trade_status"] == "TRADE_SUCCESS")
                    {
                        DataTable dt = new DataTable();
                        List<string> orderlistsql = new List<string>();
                        // Single quotes are doubled so the order number stays inside the SQL
                        // literal. A null order number becomes an empty string.
                        dt = VELTALIX.Shop.DBUtility.DbHelperSQL.Query("select * from SYS_Order where O_ID='" + (order_no ?? "").Replace("'", "''") + "'").Tables[0];
                        // Exactly one matching order is required; zero or several rows skip the
                        // update but still reply "success".
                        if (dt.Rows.Count == 1)
                        {
                            string O_UpdateTotal = dt.Rows[0]["O_UpdateTotal"].ToString();
                            string ordertype = dt.Rows[0]["o_type"].ToString();
                            string uid = dt.Rows[0]["O_UserID"].ToString();

                            long totalGame = 10;//我们的兑换比

                            decimal paidTotal, orderTotal;
                            // The paid amount is parsed with the invariant culture, so '.' is the
                            // decimal separator; the order total is parsed with the current
                            // culture. The values are compared as decimals, so "12.50" equals
                            // "12.5". A parse failure or a mismatch leaves the order unchanged.
                            if (decimal.TryParse(total_fee, NumberStyles.Number, CultureInfo.InvariantCulture, out paidTotal)
                                && decimal.TryParse(O_UpdateTotal, out orderTotal)
                                && paidTotal == orderTotal)
                            {
                                // The status change is the only statement in the batch that
                                // ExecuteSqlTran runs.
                                orderlistsql.Add("update SYS_Order set O_Status=4 where O_ID='" + (order_no ?? "").Replace("'", "''") + "'");

                                VELTALIX.Shop.DBUtility.DbHelperSQL.ExecuteSqlTran(orderlistsql);
                            }
                        }


                        dt.Dispose();
                        Response.Write("success");

                    }
                    else
                    {
                        Response.Write("success");
                    }
                }
                else
                {
                    Response.Write("fail");
                }
            }
            else
            {
                Response.Write("无通知参数");
            }
        }


        /// <summary>
        /// Request.Form returns repeated field names as one comma-joined value, so each key appears
        /// once in the dictionary.
        /// </summary>
        public SortedDictionary<string, string> GetRequestPost()
        {
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll = Request.Form;
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], Request.Form[requestItem[i]]);
            }
            return sArray;
        }
    }
}
