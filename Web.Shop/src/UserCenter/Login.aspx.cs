/*
 * Handles the login form. It checks that name, password and captcha are present and that the
 * captcha matches the code kept in session. It then looks up the user by name and hashed password.
 * On success the user ID is stored as login info, the last login time is updated, and the browser
 * goes to the checked return path or to Home.aspx.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.Shop.Data;
using VELTALIX.Shop.Common;

namespace Web.Shop.UserCenter
{
    public partial class Login : System.Web.UI.Page
    {
        private string m_RetUrl;
        protected void Page_Load(object sender, EventArgs e)
        {
            ibnLogin.Attributes.Add("onclick", "return CehckInputLogin();");
            m_RetUrl = Request.QueryString["returl"];
            // only a path on this site: one leading '/', no backslash or white space
            if (m_RetUrl != null && !Regex.IsMatch(m_RetUrl, @"^/(?![/\\])[^\\\s]*\z"))
            {
                m_RetUrl = null;
            }
            if (!IsPostBack)
            {
                
            }
        }
        protected void ibnLogin_Click(object sender, ImageClickEventArgs e)
        {
            string inputName = PageValidate.GetTrim(Request["txtUserName"]);
            string inputPwd = PageValidate.GetTrim(Request["txtUserPwd"]);
            string inputCode = PageValidate.GetTrim(txtCode.Value);

            string verifyStr = string.Empty;
            if (string.IsNullOrEmpty(inputName))
                verifyStr += "用户名不能为空\\n";
            if (string.IsNullOrEmpty(inputPwd))
                verifyStr += "登录不能为空\\n";
            if (inputCode == "")
                verifyStr += "请输入验证码\\n";
            if (string.IsNullOrEmpty(inputCode)||Session["CheckCode"]==null ||inputCode.Trim().ToLower() != (Session["CheckCode"].ToString().ToLower()) )
                    verifyStr += "验证码输入错误，请重新输入\\n";
            // a captcha is good for one try
            Session.Remove("CheckCode");
            // The session code is dropped before any error is reported, so a failed attempt also
            // needs a newly generated code.
            if (!string.IsNullOrEmpty(verifyStr))
            {
                MessageBox.Show(this, verifyStr);
                return;
            }
            try
            {
                // Any exception from the lookup falls to the catch and shows the same
                // wrong-credentials message.
                string UserID = User_BaseInfo.User_BaseInfo_Login(inputName, VELTALIX.Shop.Common.DEncrypt.DEncrypt.StringToMD5Hash(inputPwd));
                if (!string.IsNullOrEmpty(UserID))
                {
                    string isremember = Request["isRemember"];
                    if (!string.IsNullOrEmpty(isremember))
                    {
                    }
                    Utils.SetUserLoginInfo(UserID);
                    Data.User_BaseInfo.SetUserLastLoginTime(UserID);
                    if (!string.IsNullOrEmpty(m_RetUrl))
                    {
                        // Passing false leaves the response open, so the handler finishes instead
                        // of aborting the thread.
                        Response.Redirect(m_RetUrl,false);
                    }
                    else
                    {
                        Response.Redirect("Home.aspx",false);
                    }
                }
                else
                  MessageBox.Show(this, "用户名或密码错误!");
            }
            catch (Exception)
            {
                MessageBox.Show(this, "用户名或密码错误!");
            }
        }

    }
}
