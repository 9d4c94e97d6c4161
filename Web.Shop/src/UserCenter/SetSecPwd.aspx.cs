/*
 * Changes a logged-in member's second password. Page_Load authenticates on every request and hooks
 * the client SetPwd check onto the image button. The click handler loads the member and checks the
 * old second password's MD5 against the stored hash. It also checks that the two new entries are
 * non-empty and match. It then stores the MD5 of the new password and replies with an alert script
 * that reloads the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common.DEncrypt;
using VELTALIX.Shop.Common;
using Web.Shop.Data;

namespace Web.Shop.UserCenter
{
    public class SetSecPwd : Page
    {
        #region 控件
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected HtmlInputPassword txtOldPwd;
        protected HtmlInputPassword txtPwd;
        protected HtmlInputPassword txtPwdQ;
        protected ImageButton imgUpdatePwd;
        protected Web.Shop.UserControls.PageFoot PageFoot;
        #endregion

        #region 成员
        /// <summary>
        /// 会员ID
        /// </summary>
        private string m_UserID;

        #endregion

        #region 页面初始
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the click handler on postbacks, and that handler needs m_UserID.
            AuthenticateUser();
            imgUpdatePwd.Attributes.Add("onclick", "return SetPwd();");
            if (!IsPostBack)
            {
            }
        }

        #endregion

        #region 会员登陆验证
        private void AuthenticateUser()
        {
            bool Authenticated = false;
            if (Request.Browser.Cookies)
            {
                HttpCookie ck = Request.Cookies["dravivan"];
                if (ck != null && !string.IsNullOrEmpty(ck.Values["UserID"].ToString()))
                {
                    Authenticated = true;
                    m_UserID = ck.Values["UserID"].ToString();
                }

            }
            else
            {
                if (Session["dravivanUserID"] != null && !string.IsNullOrEmpty(Session["dravivanUserID"].ToString()))
                {
                    Authenticated = true;
                    m_UserID = Session["dravivanUserID"].ToString();
                }
            }
            if (!Authenticated)
            {
                // Failure sends the browser to login.aspx relative to the current folder, with
                // returl pointing back here.
                Response.Write("<script language='javascript'>alert('登陆超时，请重新登陆');window.location.href='login.aspx?returl=/UserCenter/SetSecPwd.aspx';</script>");
                Response.End();
            }
        }
        #endregion

        #region 提交修改
        protected void imgUpdatePwd_Click(object sender, ImageClickEventArgs e)
        {
            string strOldPwd = PageValidate.GetTrim(txtOldPwd.Value);
            string strPwd = PageValidate.GetTrim(txtPwd.Value);
            string strPwdQ = PageValidate.GetTrim(txtPwdQ.Value);
            string strErr = string.Empty;

            //读取会员基础信息
            VELTALIX.Shop.BLL.Members bll = new VELTALIX.Shop.BLL.Members();
            VELTALIX.Shop.Model.Members model = bll.GetModel(int.Parse(m_UserID));
            // The old password is checked by comparing hashes, and every error is collected before
            // anything is written.
            if (DEncrypt.StringToMD5Hash(strOldPwd) != model.SecPassWord) strErr += "旧二级密码错误\\n";
            if (string.IsNullOrEmpty(strPwd)) strErr += "新密码不能为空\\n";
            if (string.IsNullOrEmpty(strPwdQ)) strErr += "确认密码不能为空\\n";
            // string.Compare here is case-sensitive and culture-sensitive. Two empty entries
            // compare equal, but the emptiness checks above already report them.
            if (string.Compare(strPwd, strPwdQ) != 0) strErr += "两次密码不一致\\n";



            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBox.Show(this, strErr);
            }
            else
            {
                try
                {
                    //读取数据库，修改密码为当前输入
                    strPwd = DEncrypt.StringToMD5Hash(strPwd);//MD5编码
                    // Stores the hash rather than the text, so later checks on this page and on
                    // the bank page hash their input the same way.
                    User_BaseInfo.User_BaseInfo_UpdateSecPwd(strPwd, m_UserID);
                    Response.Write("<script language='javascript'>alert('二级密码修改成功，请妥善保管好您的二级密码');window.location.href='/userCenter/SetSecPwd.aspx';</script>");
                }
                catch (System.Exception ex)
                {
                    // The message is encoded for a JavaScript string literal, so quotes or line
                    // breaks in it cannot end the alert string early.
                    Response.Write("<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');window.location.href='/userCenter/SetSecPwd.aspx';</script>");
                }
            }
        }
        #endregion
    }
}
