/*
 * Registers a new member. Page_Load attaches the client check script to the submit button and
 * keeps the returl query value only when it is a local path. The click handler gathers every
 * validation message into one string and consumes the session captcha. It then either shows the
 * messages, or inserts a member with the next id and a hashed password, logs that member in, and
 * redirects to returl or home.aspx.
 */
using System;
using System.Text.RegularExpressions;
using VELTALIX.Shop.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.Shop.Data;

namespace Web.Shop.UserCenter
{
    public class Register : System.Web.UI.Page
    {
        #region 成员
        /// <summary>
        /// 成功后跳转地址
        /// </summary>
        private string m_RetUrl;
        #endregion

        #region 控件
        protected HtmlForm form1;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected HtmlInputText txtUserName;
        protected HtmlInputText txtSpreader;
        protected HtmlInputText txtCode;
        protected ImageButton ibnUserReg;
        protected Web.Shop.UserControls.PageFoot PageFoot;
        #endregion

        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            ibnUserReg.Attributes.Add("onclick", "return CehckInput();");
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

        #endregion

        #region 提交注册
        protected void ibnUserReg_Click(object sender, ImageClickEventArgs e)
        {
            // The passwords are read from the raw request collection by input name, while the
            // captcha comes from the txtCode control.
            string strUserName = PageValidate.GetTrim(Request["txtUserName"]);
            string strPwd = PageValidate.GetTrim(Request["txtUserPwd"]);
            string strPwdQ = PageValidate.GetTrim(Request["txtUserPwdQ"]);
            string strSpreader = PageValidate.GetTrim(Request["txtSpreader"]);
            string strCode = PageValidate.GetTrim(txtCode.Value);
            string strErr = string.Empty;

            // Every check runs and appends its own message, so the user sees all problems together
            // in one alert.
            if (string.IsNullOrEmpty(strUserName)) strErr += "用户名不能为空\\n";
            if (string.IsNullOrEmpty(strPwd)) strErr += "密码不能为空\\n";
            if (string.IsNullOrEmpty(strPwdQ)) strErr += "确认密码不能为空\\n";
            if (string.Compare(strPwd, strPwdQ) != 0) strErr += "两次密码不一致\\n";
            if (!User_BaseInfo.User_BaseInfo_CheckUserAcc(strUserName)) strErr += "该用户名已经存在，请重试\\n";
            if (User_BaseInfo.User_BaseInfo_CheckSpreader(strSpreader)) strErr += "该会员号不存在，请重试\\n";
            if (strCode == "")
            {
                strErr += "请输入验证码\\n";
            }
            // Compares case-insensitively against the code that VerifyImagePage stored in the
            // session. A missing session code counts as a wrong entry.
            if (string.IsNullOrEmpty(strCode) || Session["CheckCode"] == null || strCode.Trim().ToLower() != Session["CheckCode"].ToString().ToLower())
            {
                //验证码错误
                strErr += "验证码输入错误，请重新输入\\n";
            }
            // a captcha is good for one try
            Session.Remove("CheckCode");
            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBox.Show(this, strErr);
            }
            else
            {
                try
                {
                    //插入数据库
                    VELTALIX.Shop.BLL.Members bll = new VELTALIX.Shop.BLL.Members();
                    VELTALIX.Shop.Model.Members model = new VELTALIX.Shop.Model.Members();
                    //生成UID
                    int UID = bll.GetMaxId() + 1;
                    model.UID = UID;
                    model.Signed = (100000 + UID).ToString();
                    model.UserType = 0;
                    model.UserGroup = 0;
                    model.Account = strUserName;
                    model.PassWord = VELTALIX.Shop.Common.DEncrypt.DEncrypt.StringToMD5Hash(strPwd);
                    // The second password starts out as the same MD5 hash as the login password,
                    // which the success message tells the user.
                    model.SecPassWord = VELTALIX.Shop.Common.DEncrypt.DEncrypt.StringToMD5Hash(strPwd);
                    model.RegisterDate = System.DateTime.Now;
                    model.RegisterIP = HttpContext.Current.Request.UserHostAddress;
                    model.State = 1;
                    model.LoginTimes = 1;
                    model.LastLoginDate = System.DateTime.Now;
                    model.LastLoginIP = HttpContext.Current.Request.UserHostAddress;
                    model.Spreader = strSpreader;
                    if (bll.AddUser(model))
                    {
                        // The new id is logged in before the redirect, so the target page sees the
                        // user as signed in.
                        Utils.SetUserLoginInfo(UID.ToString());
                        if (!string.IsNullOrEmpty(m_RetUrl))
                        {
                            // Page_Load has already reduced m_RetUrl to a local path or null.
                            MessageBox.ShowAndRedirect(this, "注册成功，同时系统给您的二级密码同登录密码一致，系统建议您及时修改", m_RetUrl);
                        }
                        else
                        {
                            MessageBox.ShowAndRedirect(this, "注册成功，同时系统给您的二级密码同登录密码一致，系统建议您及时修改", "home.aspx");
                        }
                    }
                    else
                    {
                        MessageBox.ShowAndRedirect(this, "注册失败", "Register.aspx");
                    }
                }
                catch
                {
                    // Any exception raised during the insert is reported as a plain failure, and
                    // the registration form is reloaded.
                    MessageBox.ShowAndRedirect(this, "注册失败", "Register.aspx");
                }
            }
        }
        #endregion
    }
}
