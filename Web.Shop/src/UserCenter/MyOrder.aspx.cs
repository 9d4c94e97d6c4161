/*
 * Lists the signed-in member's orders as HTML rows, optionally filtered by an action and key pair
 * from the query string. Page_Load reads k and action, then AuthenticateUser resolves the user
 * from cookie or session. On first load GetOrderList builds the SQL, with k DES-decrypted in both
 * filters: action=time adds a one-month or two-month date range, and action=key adds an order-ID
 * substring match. For each order GetOrderInfo renders the detail lines; with action=key it keeps
 * only lines whose product name contains the same decrypted key. The search button redirects back
 * here with the typed text encrypted into k.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Configuration;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;
using Web.Shop.Data;

namespace Web.Shop.UserCenter
{    
    public partial class MyOrder : System.Web.UI.Page
    {
        /// <summary>
        /// Extension used to build product links of the form /product/{id}.{ext}, read from the
        /// FileExtension app setting.
        /// </summary>
        public string m_FileExt = ConfigurationManager.AppSettings["FileExtension"];
        /// <summary>
        /// Supplies product titles by ID for detail lines in the time branch and the unfiltered
        /// branch.
        /// </summary>
        Products pros = new Products();
        Order ord = new Order();
        private string m_UserID;
        /// <summary>
        /// Encrypted filter value from query k. Both GetOrderList and GetOrderInfo decrypt it.
        /// </summary>
        private string m_Key;
        /// <summary>
        /// Only "time" and "key" select a filter. Any other action with a non-empty k leaves the
        /// order list unfiltered, and GetOrderInfo then returns an empty detail cell.
        /// </summary>
        private string m_Action;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read before authentication so that both builders see the same request values.
            m_Key = Request.QueryString["k"];
            m_Action = Request.QueryString["action"];

            AuthenticateUser();

            if (!IsPostBack)
            {
                // Runs only on first load, like the list build after it.
                VELTALIX.Shop.Common.Utils.SetShopCartCode();
                GetOrderList();
            }
        }

        /// <summary>
        /// 验证用户身份
        /// </summary>
        private void AuthenticateUser()
        {
            bool userIDflag = false;

            if (Request.Browser.Cookies)
            {
                HttpCookie CookieInfo = Request.Cookies["dravivan"];

                if (CookieInfo != null && !string.IsNullOrEmpty(CookieInfo.Values["UserID"].ToString()))
                {
                    userIDflag = true;
                    m_UserID = CookieInfo.Values["UserID"].ToString();                   
                }
            }
            else
            {
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    userIDflag = true;
                    m_UserID = Session["dravivanUserID"].ToString();                   
                }
            }

            if (!userIDflag)
            {
                // The returl holds only the page path, so k and action are not carried through
                // login.
                Response.Write("<script language='javascript'>alert('您还未登录或登录已超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/MyOrder.aspx';</script>");
                Response.End();
            }
        }

        private void GetOrderList()
        {
            DataTable dt = new DataTable();
            // Quotes in the user ID are doubled so it stays a single SQL string literal.
            string strSql = "select  * FROM SYS_Order where O_UserID='" + m_UserID.Replace("'", "''") + "' ";
            // Filters apply only when k is present; with no k, every order of the user is listed.
            if (m_Key != "" && !string.IsNullOrEmpty(m_Key))
            {
                if (m_Action == "time")
                {
                    // The decrypted value is compared only with "two" and "one". Any other value
                    // leaves toTime empty, and since every date string is >= '', the range then
                    // covers everything up to today.
                    string searchTimeRange = DESEncrypt.Decrypt(m_Key);
                    DateTime dtcurTime = DateTime.Now;
                    // Dates use the yyyy-MM-dd format to match convert(varchar(10), ..., 120) on
                    // the column, so comparing the strings orders them by date.
                    string curTime = dtcurTime.ToString("yyyy-MM-dd");
                    string toTime = string.Empty;

                    if (searchTimeRange == "two")
                    {
                        dtcurTime = DateTime.Now;
                        dtcurTime = dtcurTime.AddMonths(-2);

                        toTime = dtcurTime.ToString("yyyy-MM-dd");
                    }
                    else if (searchTimeRange == "one")
                    {
                        dtcurTime = DateTime.Now;
                        dtcurTime = dtcurTime.AddMonths(-1);

                        toTime = dtcurTime.ToString("yyyy-MM-dd");
                    }

                    // Both bounds are inclusive day strings. For "two", the range runs from the
                    // day given by AddMonths(-2) through today.
                    strSql += " and convert(varchar(10),O_Opratedatetime,120)>='" + toTime + "' and convert(varchar(10),O_Opratedatetime,120)<='" + curTime + "' ";
                }

                if (m_Action == "key")
                {
                    // The decrypted key has its quotes doubled and is matched anywhere in O_ID
                    // with LIKE '%key%'.
                    strSql = strSql + " and  O_ID  like '%" + DESEncrypt.Decrypt(m_Key).Replace("'", "''") + "%'";

                }
            }

            // Sorted ascending, so the oldest order comes first, unlike the descending five-order
            // list on Home.
            strSql += " order by O_Opratedatetime ";

            dt = DbHelperSQL.Query(strSql).Tables[0]; 
            
            int totalCount = dt.Rows.Count;
            StringBuilder sb = new StringBuilder();
            string pro_id = string.Empty;
            if (totalCount > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<tr>");
                    sb.Append("<td width=\"114\" align=\"center\">" + dt.Rows[i]["o_id"] + "</td>");
                    // Runs one more query per order to fill the product cell.
                    sb.Append("<td width=\"222\" align=\"center\">" + GetOrderInfo(dt.Rows[i]["o_id"].ToString()) + "</td>");                    
                    sb.Append("<td width=\"124\" align=\"center\">" + dt.Rows[i]["o_total"] + "</td>");
                    sb.Append("<td width=\"108\" align=\"center\">" + dt.Rows[i]["o_Updatetotal"] + "</td>");
                    // Here O_buyType "1" is labelled bank payment and every other value online
                    // payment, whereas Home tests for "0".
                    if (dt.Rows[i]["O_buyType"].ToString() == "1")
                    {
                        sb.Append("<td width=\"108\" align=\"center\">银行支付</td>");
                    }
                    else
                    {
                        sb.Append("<td width=\"108\" align=\"center\">在线支付</td>");
                    }
                    
                    sb.Append("<td width=\"106\" align=\"center\">" + GetOrderStatus(dt.Rows[i]["O_Status"].ToString()) + "</td>");
                    //当订单未支付的时候给一个支付连接  福乐家支付中心
                    if (dt.Rows[i]["O_Status"].ToString() == "0" && dt.Rows[i]["O_buyType"].ToString() == "1")
                    {
                        // Only unpaid orders (status "0") with buy type "1" or "2" get a pay link.
                        // Because pro_id is always empty here, the encrypted product name is that
                        // of an empty string.
                        sb.Append("<td width=\"108\" align=\"center\"><a href=\"" + SetAlipayUrl("1",dt.Rows[i]["o_id"].ToString(), pro_id, dt.Rows[i]["O_Note"].ToString(), dt.Rows[i]["O_UpdateTotal"].ToString()) + "\" target=\"_blank\"  id=\"aPayUrl\">去付款</a></td>");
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
                sb.Append("福乐家网上购物</a></td>");
                sb.Append("</tr>");
            }
            dt.Dispose();
            LiteralOrderList.Text = sb.ToString();
        }

        /// <summary>
        /// Buy type "1" links to /PaymentAlipay/AliPay.aspx with ali-prefixed parameters, and any
        /// other type links to /PaymentKQpay/default.aspx. The order ID is sent as it is, and the
        /// product name, note and amount are DES-encrypted.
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
        /// 获取订单状态描述
        /// </summary>
        /// <param name="os"></param>
        /// <returns></returns>
        private string GetOrderStatus(string os)
        {
            string oStatus = string.Empty;

            // Codes "0" to "6" map to display text; unknown or empty codes show "_".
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
        /// Returns the HTML for one order's detail lines. The branch is chosen by the page-level
        /// m_Key and m_Action rather than by parameters, so this must run after Page_Load has set
        /// them.
        /// </summary>
        private string GetOrderInfo(string oID)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            StringBuilder strSql = new StringBuilder();
           
            
            if (m_Key != "" && !string.IsNullOrEmpty(m_Key))
            {
                if (m_Action == "key")
                {
                    strSql.Append("select *,");
                    // A subquery adds the product Name as protitle, so the lines can be filtered
                    // in memory without calling the product helper.
                    strSql.Append("(select Name from Products where ID=b.od_commid) as protitle ");
                    strSql.Append("from SYS_OrderDetails as b where O_ID='" + oID + "'");

                    dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
                    DataView dv = new DataView();
                    dv.Table = dt;
                    // DataView.RowFilter applies LIKE on protitle with the decrypted key, with
                    // quotes doubled for the filter expression. For example, key "tea" keeps only
                    // lines whose name contains "tea".
                    dv.RowFilter = "protitle like '%" + DESEncrypt.Decrypt(m_Key).Replace("'", "''") + "%'";

                    // When no line matches, a small not-found table is shown instead of an empty
                    // cell.
                    if (dv.Count > 0)
                    {
                        sb.Append("<table>");
                        for (int i = 0; i < dv.Count; i++)
                        {
                            sb.Append("<tr>");
                            sb.Append("<td style=\"font-size:12px;text-align:center;\"><a target=\"_blank\" style=\"color:#005EA7\" ");
                            // Product links take the form /product/{od_commid}.{m_FileExt}, unlike
                            // Home's Productshow.aspx?d= links.
                            sb.Append("href=\"/product/" + dv[i]["od_commid"] + "." + m_FileExt + "\">");
                            sb.Append(PageValidate.CutString(dv[i]["protitle"].ToString(), 14) + "</a>");
                            sb.Append("&nbsp;(" + dv[i]["od_price"] + "*" + dv[i]["od_count"] + ")</td>");
                            sb.Append("</tr>");
                        }
                        sb.Append("</table>");
                    }
                    else
                    {
                        sb.Append("<table>");
                        sb.Append("<tr><td>暂时查询不到</td></tr>");
                        sb.Append("</table>");
                    }
                }
                else if (m_Action == "time")
                {
                    // The time filter does not narrow detail lines: every line of the order is
                    // listed, with titles taken from pros.
                    dt = DbHelperSQL.Query("select * FROM SYS_OrderDetails where O_ID='" + oID + "' ").Tables[0];

                    if (dt.Rows.Count > 0)
                    {
                        sb.Append("<table>");
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            sb.Append("<tr>");
                            sb.Append("<td style=\"font-size:12px;text-align:center;\"><a target=\"_blank\" style=\"color:#005EA7\" ");
                            sb.Append("href=\"/product/" + dt.Rows[i]["od_commid"] + "." + m_FileExt + "\">");
                            sb.Append(PageValidate.CutString(pros.GetProTitle(dt.Rows[i]["od_commid"].ToString()), 14) + "</a>");
                            sb.Append("&nbsp;(" + dt.Rows[i]["od_price"] + "*" + dt.Rows[i]["od_count"] + ")</td>");
                            sb.Append("</tr>");
                        }
                        sb.Append("</table>");
                    }
                }
            }
            else
            {
                // With no key, the rendering is the same as in the time branch. An order with no
                // detail lines yields an empty string.
                dt = DbHelperSQL.Query("select * FROM SYS_OrderDetails where O_ID='" + oID + "' ").Tables[0];

                if (dt.Rows.Count > 0)
                {
                    sb.Append("<table>");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td style=\"font-size:12px;text-align:center;\"><a target=\"_blank\" style=\"color:#005EA7\" ");
                        sb.Append("href=\"/product/" + dt.Rows[i]["od_commid"] + "." + m_FileExt + "\">");
                        sb.Append(PageValidate.CutString(pros.GetProTitle(dt.Rows[i]["od_commid"].ToString()), 14) + "</a>");
                        sb.Append("&nbsp;(" + dt.Rows[i]["od_price"] + "*" + dt.Rows[i]["od_count"] + ")</td>");
                        sb.Append("</tr>");
                    }
                    sb.Append("</table>");
                }
            }
            dt.Dispose();
            return sb.ToString();
        }


        /// <summary>
        /// Turns the typed search text into a GET request, so GetOrderList applies it on the first
        /// load that follows.
        /// </summary>
        protected void imgorderSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string key = txtKey.Value.Trim();

            // An empty entry, or text equal to the literal "订单号", counts as no search.
            if (key != "订单号" && !string.IsNullOrEmpty(key))
            {                
                // The key is DES-encrypted into k. Passing false stops Redirect from ending the
                // response with a thread abort.
                Response.Redirect("/userCenter/MyOrder.aspx?action=key&k=" + DESEncrypt.Encrypt(key), false);
            }
            else
            {             
                // Without a search term, the user is sent to the unfiltered list.
                Response.Redirect("/userCenter/MyOrder.aspx", false);
            }
        }
    }
}
