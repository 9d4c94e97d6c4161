/*
 * Signs an administrator in by matching the account and the hashed password against
 * BLL.Admin.GetList. It stores the matched ID and account in the session, then sends the user to
 * Default.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VELTALIX.Shop.BLL;

namespace VELTALIX.Shop.Web.Manage
{
    /// <summary>
    /// 登陆类
    /// </summary>
    public partial class Login : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

       
        /// <summary>
        /// 按登录名登陆
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string username = txUsername.Text.Trim();
            string userpwd = txPassword.Text.Trim();
            //验证登陆
            if (username == "" || userpwd == "")
            {
                Common.MessageBox.Show(this, "请正确输入用户名和密码！");
                return;
            }
            // Single quotes in the account are doubled before it is placed in the condition. The
            // password is passed through StringToMD5Hash, so only its hashed form is compared.
            string where = string.Format("Account='{0}' and PassWord='{1}'", username.Replace("'", "''"), VELTALIX.Shop.Common.DEncrypt.DEncrypt.StringToMD5Hash(userpwd));
            DataTable dt = admin.GetList(where).Tables[0];
            // Exactly one matching row is required; no match and several matches both give the
            // same error.
            if (dt.Rows.Count == 1)
            {
                Session["AdminID"] = dt.Rows[0]["ID"];
                Session["AdminName"] = dt.Rows[0]["Account"];
                Response.Redirect("Default.aspx");
            }
            else    
            {
                Common.MessageBox.Show(this, "登录名密码错误！");
            }
        }
    }
}
