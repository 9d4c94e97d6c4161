/*
 * Shows a signed-in user's rebate history. Page_Load first gets the user ID from a cookie, or from
 * session when the browser reports no cookie support. If neither gives an ID, it ends the response
 * with a redirect script. Only on the first load, PageLoad writes the tab links and
 * rptRebateRecord turns the last fifteen days of rebate rows into an HTML table. m_UserID is the
 * state shared between these steps, so authentication must run first.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;

using VELTALIX.Shop.Common;
using Web.Shop.Data;
using VELTALIX.Shop.DBUtility;

namespace Web.Shop.UserCenter
{
    public class MyRebates : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected Literal LiteralOrderSearch;
        protected Literal LiteralList;
        protected Web.Shop.UserControls.PageFoot PageFoot;
        /// <summary>
        /// Set only by AuthenticateUser. rptRebateRecord passes it to int.Parse, so it must be
        /// numeric text.
        /// </summary>
        private string m_UserID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too. When no user is found, Response.End stops the request before
            // PageLoad can run.
            AuthenticateUser();//验证用户
            if (!IsPostBack)
            {
                PageLoad();
            }
        }
        //数据初始化
        private void PageLoad()
        {
            Data.UserCenter uCentr = new Data.UserCenter();
            // The second tab calls a script function SaleRecord with 15, which matches the
            // fifteen-day window of the first tab.
            LiteralOrderSearch.Text = "<a href=\"/UserCenter/MyRebates.aspx\"  class=\"on\">近十五天的返利记录</a>｜<a href=\"javascript:SaleRecord(15)\" >近15天营业额记录</a>";
            DataTable dtUser = new DataTable();
            DataTable dtbl = new DataTable();
            string orderWh = string.Empty, zhuangTai = string.Empty, ss = string.Empty;
            rptRebateRecord();
        }
        //近15天-获取返利金额
        private void rptRebateRecord()
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.Append("<table  cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" border=\"0\">");
            sbResult.Append("<tbody><tr><th width=\"184\">返利日期</th><th>返利金额</th></tr>");
            VELTALIX.Shop.BLL.UserConsumption userCon = new VELTALIX.Shop.BLL.UserConsumption();
            string order = "UpdateTime desc";
            // Keeps rows for this user where RebatesByDay is at least 0 and SpreadID is 0. The
            // cutoff is now minus 15 days, written into the SQL as culture-formatted DateTime
            // text.
            string strWhere = "UserID=" + int.Parse(m_UserID) + " and RebatesByDay>=0 and SpreadID=0 and UpdateTime>'" + DateTime.Now.AddDays(-15) + "'";
            DataTable dt = userCon.GetList(15, strWhere, order).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // UpdateTime is turned into text, parsed back into a DateTime and shown as
                    // yyyy/MM/dd. Rows arrive newest first because of the UpdateTime desc order.
                    sbResult.Append("<tr><td>" + DateTime.Parse(dt.Rows[i]["UpdateTime"].ToString()).ToString("yyyy/MM/dd") + "</td>");
                    sbResult.Append("<td>" + dt.Rows[i]["RebatesByDay"].ToString() + "</td></tr>");
                }
            }
            else
            {
                sbResult.Append("<tr><td colspan='2'>暂无此类记录</td></tr>");
            }
            sbResult.Append("</tbody></table>");
            LiteralList.Text = sbResult.ToString();
        }
        //验证用户登录
        private void AuthenticateUser()
        {
            bool isLogin = false;
            if (Request.Browser.Cookies)
            {
                // The user counts as logged in only if the cookie exists and its UserID subkey is
                // not empty.
                HttpCookie aCookie = Request.Cookies["dravivan"];
                if (aCookie != null)
                {
                    if (!string.IsNullOrEmpty(aCookie.Values["UserID"].ToString()))
                    {
                        isLogin = true;
                        m_UserID = aCookie.Values["UserID"].ToString();
                    }
                }
            }
            else
            {
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    isLogin = true;
                    m_UserID = Session["dravivanUserID"].ToString();
                }
            }
            if (!isLogin)
            {
                // Writes an alert that redirects to login with a return URL to the user-center
                // home page. Response.End then stops the page.
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/userCenter/home.aspx';</script>");
                Response.End();
            }
        }
    }
}
