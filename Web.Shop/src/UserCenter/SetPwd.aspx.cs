/*
 * Lets a signed-in user change their password. Every request first runs AuthenticateUser, which
 * takes the user id from a cookie or, when the browser cannot take cookies, from session. Without
 * an id it redirects to login and ends the response. The image button's click handler checks the
 * two password fields, stores an MD5 hash of the new password for that user id, and reloads the
 * page with an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.Shop.Data;
using VELTALIX.Shop.Common.DEncrypt;
using VELTALIX.Shop.Common;

namespace Web.Shop.UserCenter
{
    public partial class SetPwd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AuthenticateUser();
            
            // The onclick returns the result of the client-side SetPwd() function, so a false
            // result can cancel the postback.
            imgUpdatePwd.Attributes.Add("onclick", "return SetPwd();");

        }

        #region===================验证用户？
        /// <summary>
        /// Filled by AuthenticateUser on every request, and used by the click handler as the
        /// account to update.
        /// </summary>
        private string m_UserID;
        private void AuthenticateUser()
        {

            bool auth = false;

            // This checks whether the browser supports cookies, not whether the cookie exists.
            // Browsers that support cookies are never checked against the session.
            if (Request.Browser.Cookies)
            {
                HttpCookie myCookie = Request.Cookies["dravivan"];

                if (myCookie != null && !(string.IsNullOrEmpty(myCookie.Values["UserID"].ToString())))
                {
                    {
                        auth = true;
                        m_UserID = myCookie.Values["UserID"].ToString();
                    }
                }
            }
            else
            {
                if (Session["dravivanUserID"] != null && !(string.IsNullOrEmpty(Session["dravivanUserID"].ToString())))
                {

                    auth = true;

                    m_UserID = Session["dravivanUserID"].ToString();

                }
            }

            if (!auth)
            {
                // Sends script that shows an alert and redirects to login, with returl pointing
                // back to this page.
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/SetPwd.aspx';</script>");
                // Ending the response here stops the page before any click handler can run without
                // a user id.
                Response.End();
                return;
            }

        }

        #endregion

        protected void imgUpdatePwd_Click(object sender, ImageClickEventArgs e)
        {
            string pwdstr = PageValidate.GetTrim(this.txtPwd.Value);
            string pwdstrQ = PageValidate.GetTrim(this.txtPwdQ.Value);
            String errMsg = String.Empty;

            // Messages add up so all problems show in one alert. "\\n" puts a literal backslash-n
            // into the script, which the browser reads as a line break.
            if (String.IsNullOrEmpty(pwdstr)) errMsg += "新密码不能为空\\n";
            if (String.IsNullOrEmpty(pwdstrQ)) errMsg += "确认密码不能为空\\n";
            // A result of 0 means the two strings are equal.
            if (String.Compare(pwdstr, pwdstrQ) != 0) errMsg += "两次密码不一致\\n";


            if (!String.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(this, errMsg);
            }
            else
            {
                try
                {
                    // Only the MD5 hash of the trimmed password is passed on for storage.
                    pwdstr = DEncrypt.StringToMD5Hash(pwdstr);
                    User_BaseInfo.User_BaseInfo_UpdatePwd(pwdstr, m_UserID);
                    Response.Write("<script language='javascript'>alert('密码修改成功');window.location.href='/userCenter/SetPwd.aspx';</script>");
                }
                catch (Exception ex)
                {
                    // On failure the exception's message is shown in the alert, and the page then
                    // reloads just as it does after success.
                    Response.Write("<script language='javascript'>alert('" + ex.Message + "');window.location.href='/userCenter/SetPwd.aspx';</script>");

                }

            }
        }




    }
}
