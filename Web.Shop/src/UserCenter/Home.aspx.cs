/*
 * Builds the signed-in member's home page. Page_Load first resolves the user ID from the dravivan
 * cookie, or from session when the browser reports no cookie support. If neither yields an ID, it
 * ends the response with a script that alerts and redirects to login. On first load it fills
 * literals with profile, balance, spending and star figures and the unread-message link. It also
 * renders an HTML table of the five most recent orders, with pay links for unpaid ones. The
 * order-history links carry DES-encrypted period keys that MyOrder decrypts into a date range.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;
using Web.Shop.Data;

namespace Web.Shop.UserCenter
{    
    public partial class Home : System.Web.UI.Page
    {
        /// <summary>
        /// Set only by AuthenticateUser. Every lookup below depends on it, so AuthenticateUser must
        /// run before any of them.
        /// </summary>
        private string m_UserID;
        /// <summary>
        /// Product helper that GetOrderInfo uses to look up product titles by ID.
        /// </summary>
        Products pi = new Products();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too. When no user is found, the response ends here before any data
            // access.
            AuthenticateUser();

            if (!IsPostBack)
            {
                PageLoad();
                SYS_MessageBox ismBll = new Web.Shop.Data.SYS_MessageBox();
                // The count comes back as a string, and the message link is shown only when that
                // string is not "0".
                string count = ismBll.GetUserMsgCount(m_UserID);
                if (count != "0")
                {
                    // The link points to MyMessage.aspx and shows the count between non-breaking
                    // spaces.
                    LiteralMsgCount.Text = "站内消息:<a href=\"MyMessage.aspx\"><span style=\"color:#BA0808; font-size:14px;\">&nbsp;" + ismBll.GetUserMsgCount(m_UserID) + "&nbsp;</span></a>条";
                }
            }
        }

        private void PageLoad()
        {
            Web.Shop.Data.UserCenter ucr = new Web.Shop.Data.UserCenter();
            
            // Each User_BaseInfo call takes the user ID and returns a ready-to-display string that
            // goes straight into a literal.
            LiteralTotalSum.Text = User_BaseInfo.GetUserSpend(m_UserID);
            LiteralUserName.Text = User_BaseInfo.User_BaseInfo_GetUserAcc(m_UserID);
            LiteralBalance.Text = User_BaseInfo.GetUserBalance(m_UserID);
            LiteralEndLoginTime.Text = User_BaseInfo.GetUserLastLoginTime(m_UserID);
            LiteralTotal.Text = User_BaseInfo.GetUserStar(m_UserID);
            LiteralUsed.Text = User_BaseInfo.GetUserStarUsed(m_UserID);
            LiteralMemberNO.Text = User_BaseInfo.GetUserMemberNo(m_UserID);
            LiteralNoOrder.Text = ucr.GetNoOrder(m_UserID);
            GetOrderList();
            // The keys "two" and "one" are DES-encrypted. MyOrder decrypts them to choose a
            // two-month or one-month range, and the two-month link carries class "on".
            LiteralOrderSearch.Text = "<a href=\"/userCenter/MyOrder.aspx?action=time&k=" + DESEncrypt.Encrypt("two") + "\" class=\"on\">近两个月订单</a>｜<a href=\"/UserCenter/MyOrder.aspx?action=time&k=" + DESEncrypt.Encrypt("one") + "\" >近一个月订单</a>";
        }

        private void GetOrderList()
        {
            DataTable dt = new DataTable();
            // Quotes in the user ID are doubled so it stays a single SQL string literal. Taking
            // the top 5 by descending O_Opratedatetime gives the five latest orders.
            dt = DbHelperSQL.Query("SELECT top 5 * FROM SYS_Order WHERE O_UserID='" + m_UserID.Replace("'", "''") + "' order by O_Opratedatetime desc ").Tables[0];
            int totalCount = dt.Rows.Count;
            StringBuilder sb = new StringBuilder();
            // This stays empty, so every pay link built below carries an encrypted empty product
            // name.
            string pro_id = string.Empty;
            if (totalCount > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<tr>");
                    sb.Append("<td width=\"114\" align=\"center\">" + dt.Rows[i]["o_id"] + "</td>");
                    sb.Append("<td width=\"124\" align=\"center\">" + dt.Rows[i]["o_total"] + "</td>");
                    sb.Append("<td width=\"108\" align=\"center\">" + dt.Rows[i]["o_Updatetotal"] + "</td>");
                    //货到付款
                    if (dt.Rows[i]["O_buyType"].ToString() == "0")
                    {
                        // Only O_buyType "0" is labelled cash on delivery; any other value,
                        // including 1 and 2, is labelled online payment.
                        sb.Append("<td width=\"108\" align=\"center\">货到付款</td>");
                    }
                    else
                    {
                        sb.Append("<td width=\"108\" align=\"center\">在线支付</td>");
                    }

                    // The raw status code is turned into text by GetOrderStatus.
                    sb.Append("<td width=\"106\" align=\"center\">" + GetOrderStatus(dt.Rows[i]["O_Status"].ToString()) + "</td>");
                    //当订单未支付的时候给一个支付连接  福乐家支付中心
                    if (dt.Rows[i]["O_Status"].ToString() == "0" && dt.Rows[i]["O_buyType"].ToString() == "1")
                    {
                        // Only unpaid orders (status "0") with buy type "1" or "2" get a pay cell.
                        // Every other row ends after the status cell.
                        sb.Append("<td width=\"108\" align=\"center\"><a href=\"" + SetAlipayUrl("1", dt.Rows[i]["o_id"].ToString(), pro_id, dt.Rows[i]["O_Note"].ToString(), dt.Rows[i]["O_UpdateTotal"].ToString()) + "\" target=\"_blank\"  id=\"aPayUrl\">去付款</a></td>");
                    }
                    else if (dt.Rows[i]["O_Status"].ToString() == "0" && dt.Rows[i]["O_buyType"].ToString() == "2")
                    {
                        sb.Append("<td width=\"108\" align=\"center\"><a href=\"" + SetAlipayUrl("2", dt.Rows[i]["o_id"].ToString(), pro_id, dt.Rows[i]["O_Note"].ToString(), dt.Rows[i]["O_UpdateTotal"].ToString()) + "\" target=\"_blank\"  id=\"aPayUrl\">去付款</a></td>");
                    }
                    else
                    {

                    }

                    sb.Append("</tr>");
                }
            }
            else
            {
                sb.Append("<tr>");
                sb.Append("<td id=\"ShowMsg\" colspan=\"7\" style=\"font-size:12px;text-align:center;\">");
                sb.Append("暂无订单，这就去挑选商品： ");
                sb.Append("<a href=\"/default.aspx\" style=\"color:#005EA7\" target=\"_blank\">");
                sb.Append("福乐家商城</a></td>");
                sb.Append("</tr>");
            }
            // The table is disposed once its rows have been copied into the HTML string.
            dt.Dispose();
            LiteralOrderList.Text = sb.ToString();
        }

        /// <summary>
        /// Builds a relative pay URL. Buy type "1" goes to /PaymentAlipay/AliPay.aspx with
        /// ali-prefixed parameters, and any other type goes to /PaymentKQpay/default.aspx. The
        /// order ID is sent as it is, while the product name, note and amount are each
        /// DES-encrypted.
        /// </summary>
        private string SetAlipayUrl(string buyType, string orderID,string proName, string note, string money)
        {
            string payUrl = string.Empty;

            if (buyType == "1")
            {
                payUrl = "/PaymentAlipay/AliPay.aspx?aliorderID=" + orderID + "&aliorder=" + DESEncrypt.Encrypt(proName) + "&alibody=" + DESEncrypt.Encrypt(note) + "&alimoney=" + DESEncrypt.Encrypt(money) + "";
            }
            else
            {
                payUrl = "/PaymentKQpay/default.aspx?orderID=" + orderID + "&order=" + DESEncrypt.Encrypt(proName) + "&body=" + DESEncrypt.Encrypt(note) + "&money=" + DESEncrypt.Encrypt(money) + "";
            }
            
            return payUrl;
        }

        /// <summary>
        /// Renders one order's detail lines as a nested table. Each line is a product link with
        /// price*count, and the link text is shortened by PageValidate.CutString to 14. Each full
        /// product title is also appended to proInfostr, separated by a full-width comma with none
        /// after the last; for example, titles A and B give A，B. GetProTitle is called twice per
        /// line.
        /// </summary>
        private string GetOrderInfo(string oID,ref string proInfostr)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            StringBuilder strSql = new StringBuilder();

            // When the order has no detail rows, no table is built and an empty string is
            // returned.
            dt = DbHelperSQL.Query("select * FROM SYS_OrderDetails where O_ID='" + oID + "' ").Tables[0];

            if (dt.Rows.Count > 0)
            {
                sb.Append("<table>");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<tr>");
                    sb.Append("<td style=\"font-size:12px;text-align:center;\"><a target=\"_blank\" style=\"color:#005EA7\" ");
                    sb.Append("href=\"/Productshow.aspx?d=" + dt.Rows[i]["od_commid"] + "\">");
                    sb.Append(PageValidate.CutString(pi.GetProTitle(dt.Rows[i]["od_commid"].ToString()), 14) + "</a>");
                    sb.Append("&nbsp;(" + dt.Rows[i]["od_price"] + "*" + dt.Rows[i]["od_count"] + ")</td>");
                    sb.Append("</tr>");

                    proInfostr = proInfostr + pi.GetProTitle(dt.Rows[i]["od_commid"].ToString());
                    if (i != dt.Rows.Count - 1)
                        proInfostr = proInfostr + "，";
                }
                sb.Append("</table>");
            }
            dt.Dispose();
            return sb.ToString();
        }

        /// <summary>
        /// 获取订单状态描述
        /// </summary>
        /// <param name="os"></param>
        /// <returns></returns>
        private string GetOrderStatus(string os)
        {
            string oStatus = string.Empty;

            // Maps status codes "0" to "6" to display text; any other string, including an empty
            // one, gives "_".
            switch (os)
            {
                case "0":
                    oStatus = "买家未付款";
                    break;
                case "1":
                    oStatus = "买家已付款,等发货";
                    break;
                case "2":
                    oStatus = "已发货,待收货";
                    break;
                case "3":
                    oStatus = "已收货,已付款";
                    break;
                case "4":
                    oStatus = "交易成功";
                    break;
                case "5":
                    oStatus = "退单,交易失败";
                    break;
                case "6":
                    oStatus = "意外";
                    break;
                default:
                    oStatus = "_";
                    break;
            }
            return oStatus;
        }        

        /// <summary>
        /// 验证用户身份
        /// </summary>
        private void AuthenticateUser()
        {            
            bool userIDflag = false;

            // When the browser capabilities report cookie support, only the cookie is checked and
            // the session is never consulted.
            if (Request.Browser.Cookies)
            {
                HttpCookie CookieInfo = Request.Cookies["dravivan"];

                // The cookie is accepted only if its UserID subkey is non-empty.
                if (CookieInfo != null && !string.IsNullOrEmpty(CookieInfo.Values["UserID"].ToString()))
                {
                    userIDflag = true;
                    m_UserID = CookieInfo.Values["UserID"].ToString();                    
                }
            }
            else
            {
                // The session fallback reads the key dravivanUserID.
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    userIDflag = true;
                    m_UserID = Session["dravivanUserID"].ToString();                   
                }
            }

            // With no user ID, a script alerts and sends the browser to login with returl pointing
            // back to this page.
            if (!userIDflag)
            {
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/userCenter/home.aspx';</script>");
                // Response.End aborts the rest of the request, so Page_Load never reaches the data
                // calls with m_UserID unset.
                Response.End();
            }
        }
    }
}
