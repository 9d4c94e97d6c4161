/*
 * Shows the signed-in member's account balance. Page_Load resolves the user ID from the dravivan
 * cookie, or from session when the browser reports no cookie support. If neither holds an ID, the
 * response ends with a script that alerts and redirects to login. On first load the string from
 * User_BaseInfo.GetUserBalance fills one literal.
 */
using System;
using System.Web;
using Web.Shop.Data;

namespace Web.Shop.UserCenter
{
    public partial class MyAccountBalance : System.Web.UI.Page
    {
        private string m_UserID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Must come before the balance lookup, because this call sets m_UserID or ends the
            // response.
            AuthenticateUser();
            if (!IsPostBack)
            {
                LitealYuE.Text = User_BaseInfo.GetUserBalance(m_UserID);
            }
        }

        /// <summary>
        /// 验证用户身份
        /// </summary>
        private void AuthenticateUser()
        {
            bool userIDflag = false;

            // Cookie support decides the source of the ID: with cookie support, the session is not
            // read even if the cookie is absent.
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
                // The returl brings the user back to this page after logging in.
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/MyAccountBalance.aspx';</script>");
                Response.End();
            }
        }
    }
}
