/*
 * Produces HTML for the site header: the five latest search keywords, the ordered menu links, a
 * time-of-day greeting with login or account links, and the product category menu. GetSearchKey
 * and GetTopMemu work through thread-static fields, so each thread has its own copies, and each
 * resets the fields it uses before reading them. The other methods use locals only.
 */
using System;
using System.Text;
using System.Data;
using System.Configuration;
using System.Web;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.DBUtility;

namespace Web.Shop.Data
{
    public class PageTop
    {
        public static string m_FileExt = ConfigurationManager.AppSettings["FileExtension"];
        /// <summary>
        /// ThreadStatic gives every thread its own value, null until assigned; these fields are
        /// scratch space overwritten on each call, not caches.
        /// </summary>
        [ThreadStatic]
        public static StringBuilder m_Shtml;
        [ThreadStatic]
        public static DataTable m_Dt;
        [ThreadStatic]
        public static string m_Path;
        [ThreadStatic]
        public static string m_NavUrl;

        /// <summary>
        /// 搜索记录
        /// </summary>
        public static string GetSearchKey()
        {
            m_Dt = new DataTable();
            // Newest five keywords first, by sk_id descending.
            m_Dt = DbHelperSQL.Query("select top 5 SK_Key from SYS_SearchKey order by sk_id desc ").Tables[0];
            StringBuilder strBuilder = new StringBuilder();
            if (m_Dt.Rows.Count > 0)
            {
                for (int i = 0; i < m_Dt.Rows.Count; i++)
                {
                    // The keyword is encrypted into the eighth path segment, after seven zero
                    // segments, while the visible text is HTML-encoded.
                    m_NavUrl = "/products/0/0/0/0/0/0/0/" + DESEncrypt.Encrypt(String.Format("{0}", m_Dt.Rows[i][0])) + "/1." + m_FileExt;
                    strBuilder.Append("<a href=\"" + m_NavUrl + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(String.Format("{0}", m_Dt.Rows[i][0])) + "</a>");
                }
            }
            m_Dt.Dispose();
            return strBuilder.ToString();
        }

        /// <summary>
        /// 导航
        /// </summary>
        public static string GetDanPro()
        {
            StringBuilder strBuilder = new StringBuilder();
            DataTable dt = new DataTable();
            dt = DbHelperSQL.Query("select m_url,m_name from SYS_Memu order by m_order asc").Tables[0];
            int i = dt.Rows.Count;
            if (i > 0)
            {
                for (int j = 0; j < i; j++)
                {
                    strBuilder.Append("<a href=\"" + dt.Rows[j][0] + "\" target=\"_blank\">" + dt.Rows[j][1] + "</a>");
                    // An empty span follows every fourth link except the last: nine links get
                    // spans after the 4th and 8th, eight links only after the 4th.
                    if (j != i - 1)
                    {
                        if ((j + 1) % 4 == 0)
                        {
                            strBuilder.Append("<span></span>");
                        }
                    }
                }
            }
            dt.Dispose();
            return strBuilder.ToString();
        }

        /// <summary>
        /// 登录注册
        /// </summary>
        public static string UserLoginInfo()
        {
            // A time-only string parses to today at midnight, and Now goes through a string that
            // drops fractions of a second, so HH is whole hours since midnight, 0 to 23.
            DateTime sTime = Convert.ToDateTime(@"0:00:00");
            DateTime eTime = Convert.ToDateTime(DateTime.Now.ToString());
            TimeSpan tSpan = new TimeSpan(eTime.Ticks - sTime.Ticks);
            int HH = (int)tSpan.TotalHours;
            string msg = "";

            // Hour buckets are 23–4, 5–10, 11–13 and 14–18, with 19–22 falling to the final else.
            if (HH >= 23 || HH < 5)
            {
                msg = "凌晨好！";
            }
            else if (HH >= 5 && HH < 11)
            {
                msg = "上午好！";
            }
            else if (HH >= 11 && HH < 14)
            {
                msg = "中午好！";
            }
            else if (HH >= 14 && HH < 19)
            {
                msg = "下午好！";
            }
            else
            {
                msg = "晚上好！";
            }
            string userID = Utils.GetUserIdentity();
            StringBuilder strBuilder = new StringBuilder();
            // A non-empty identity counts as logged in and shows the account name with a logout
            // link; otherwise the login and register links call client-side functions.
            if (!string.IsNullOrEmpty(userID))
            {
                strBuilder.Append("<li>");
                strBuilder.Append(msg+"<a href=\"/UserCenter/home.aspx\" target=\"_blank\" class=\"gray\">");
                strBuilder.Append(User_BaseInfo.User_BaseInfo_GetUserAcc(userID) + "</a>");
                strBuilder.Append("<a href=\"/UserCenter/Logout.aspx?action=logout\">[退出]</a></li>");
            }
            else
            {
                strBuilder.Append("<li>"+msg+"！欢迎光优品汇购物商城！");
                strBuilder.Append("<a  onclick=\"userLogin();\" style=\"cursor:pointer\" target=\"_blank\">登录</a>&nbsp;&nbsp;");
                strBuilder.Append("<a onclick=\"userRegister();\" style=\"cursor:pointer\" target=\"_blank\">注册</a>");
                strBuilder.Append("</li>");
            }
            return strBuilder.ToString();

        }
        //获取商城分类导航
        public static string GetTopMemu()
        {
            m_Shtml = new StringBuilder();
            m_Dt = new DataTable();
            m_Dt = DbHelperSQL.Query("select C_ID,C_CName,C_Code,C_EName,C_Status,C_Order from Product_Class where C_Status=0 order by C_Order desc").Tables[0];
            // Top-level classes are the ones whose C_Code has exactly two characters.
            DataRow[] rows = m_Dt.Select("len(C_Code)=2");
            for (int i = 0; i < rows.Length; i++)
            {
                // Category links end in a fixed .htm rather than m_FileExt.
                m_NavUrl = "/products/" + rows[i]["C_Code"] + "/0/0/0/0/0/0/0/1.htm";
                m_Shtml.Append("<div class=\"item\">");
                m_Shtml.Append("<strong><a href=\"" + m_NavUrl + "\">" + rows[i]["C_CName"] + "：</a></strong>");
                // Children are all codes that start with the parent code and differ from it, so a
                // deeper code such as 010101 under 01 is listed beside 0101.
                DataRow[] childRows = m_Dt.Select("substring(C_Code,1," + rows[i]["C_Code"].ToString().Length + ")='" + rows[i]["C_Code"] + "' and C_Code<>'" + rows[i]["C_Code"] + "'");
                for (int j = 0; j < childRows.Length; j++)
                {
                    m_NavUrl = "/products/" + childRows[j]["C_Code"] + "/0/0/0/0/0/0/0/1.htm";
                    m_Shtml.Append("<a href=\"" + m_NavUrl + "\">" + childRows[j]["C_CName"] + "</a>");
                    if (j != childRows.Length - 1)
                    {
                        m_Shtml.Append("|&nbsp;");
                    }
                }
                m_Shtml.Append("</div>");
            }
            m_Dt.Dispose();
            return m_Shtml.ToString();
        }
    }
}
