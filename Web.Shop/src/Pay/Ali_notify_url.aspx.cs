/*
 * Handles a payment notification carried in the query string. All query parameters are gathered
 * and checked by the Alipay notify verifier. For finished or successful trades, the matching order
 * is moved from unpaid to paid by a guarded update that can succeed only once. Only after that
 * update succeeds do the payment-success bookkeeping and a transaction of order updates run.
 * Replies are plain text: success for a verified notice, fail when verification fails, and a
 * message when no parameters arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;

namespace Web.Shop.Pay
{

    public partial class Ali_notify_url : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every query parameter, sign and notify_id included, goes into the set given to the
            // verifier along with those two values.
            SortedDictionary<string, string> sPara = GetRequestPost();

            if (sPara.Count > 0)
            {

                Com.Alipay.Notify aliNotify = new Com.Alipay.Notify();
                bool verifyResult = aliNotify.Verify(sPara, Request.QueryString["notify_id"], Request.QueryString["sign"]);

                if (verifyResult)
                {
                    //获取交易信息
                    string out_trade_no = Request.QueryString["out_trade_no"];
                    string trade_status = Request.QueryString["trade_status"];
                    // Single quotes are doubled because this value is pasted into literal SQL text
                    // below; a missing order id becomes an empty string.
                    string safeTradeNo = (out_trade_no ?? string.Empty).Replace("'", "''");

                    if (Request.QueryString["trade_status"] == "TRADE_FINISHED" || Request.QueryString["trade_status"] == "TRADE_SUCCESS")
                    {
                        #region 验证订单状态，同时更新会员账户、余额冻结、返利方式
                        DataTable dt = new DataTable();
                        List<string> CodeList = new List<string>();
                        // Queued first, so the final transaction sets status 1 before any status-6
                        // update that may be added after it.
                        CodeList.Add("update SYS_Order set O_Status=1 where O_ID='" + safeTradeNo + "'");
                        //判断是否已经处理过
                        dt = VELTALIX.Shop.DBUtility.DbHelperSQL.Query("select * from SYS_Order where O_ID='" + safeTradeNo + "'").Tables[0];
                        // Exactly one matching order is required; zero or several rows skip every
                        // update, yet the reply is still success.
                        if (dt.Rows.Count == 1)
                        {
                            //只在订单未付款且实付不少于应付时标记已付款，由更新的行数决定
                            if (VELTALIX.Shop.DBUtility.DbHelperSQL.ExecuteSql("update SYS_Order set O_Status=1 where O_ID=@O_ID and O_Status=0 and O_UpdateTotal<=@total_fee", new SqlParameter("@O_ID", out_trade_no), new SqlParameter("@total_fee", decimal.Parse(Request.QueryString["total_fee"]))) == 0)
                            {
                                // Returning here writes no success text.
                                return;
                            }
                            // These values come from the row read before the update, so they
                            // describe the order as it was then.
                            string total = dt.Rows[0]["O_UpdateTotal"].ToString();
                            string orderType = dt.Rows[0]["o_type"].ToString();
                            string Puserid = dt.Rows[0]["O_UserID"].ToString();
                            string Xfzid = new VELTALIX.Shop.BLL.Members().GetSpreader(int.Parse(Puserid));
                            Web.Shop.Data.UserCenter ucData = new Web.Shop.Data.UserCenter();
                            // Fixed score passed to SavePaySuccess for every payment.
                            long score = 10;
                            //保存支付成功操作
                            if (ucData.SavePaySuccess(score, int.Parse(Puserid), decimal.Parse(total), int.Parse(orderType), Xfzid, 3) == 0)
                            {
                                // When SavePaySuccess returns 0, status 6 is queued and applied
                                // after the status-1 update inside the same transaction.
                                CodeList.Add("update SYS_Order set O_Status=6 where O_ID='" + safeTradeNo + "'");
                            }
                            VELTALIX.Shop.DBUtility.DbHelperSQL.ExecuteSqlTran(CodeList);
                        }
                        dt.Dispose();
                        #endregion 验证订单状态

                        Response.Write("success");  //请不要修改或删除

                    }
                    else
                    {
                        // Verified notices with any other trade status are acknowledged without
                        // touching the order.
                        Response.Write("success");  //请不要修改或删除
                    }
                }
                else
                {
                    //验证失败
                    Response.Write("fail");
                }
            }
            else
            {
                Response.Write("无通知参数");
            }
        }

        /// <summary>
        /// 获取Request参数数组
        /// </summary>
        /// <returns></returns>
        public SortedDictionary<string, string> GetRequestPost()
        {
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll;
            coll = Request.QueryString;
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                // The value is looked up again by key, so a key repeated in the query string
                // yields its values joined by commas.
                sArray.Add(requestItem[i], Request.QueryString[requestItem[i]]);
            }
            return sArray;
        }

    }
}
