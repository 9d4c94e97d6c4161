/*
 * Signs agents in. btnLogin_Click looks up a row that matches the trimmed login name and the
 * hashed password, and rejects disabled accounts. On success it stores AgentID, AgentName and
 * AgentType in session before redirecting to default.aspx; the other agent pages check the first
 * two keys.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common.DEncrypt;

namespace VELTALIX.Shop.Agents
{
    public partial class Login : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent Ent_ag = new VELTALIX.Shop.Model.Agent();
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnLogin_Click(object sender, ImageClickEventArgs e)
        {
            string ip = GetUserIP();

            string username = txUsername.Text.Trim();
            string pwd = txPassword.Text.Trim();
            DataTable dt;
            int id;
            if (username != "" && pwd != "")
            {
                // Quotes in the login name are doubled. The password is compared as the value
                // DEncrypt.StringToMD5Hash returns, so stored Password values must be in that same
                // form.
                dt = ag.GetList("LoginName='" + username.Replace("'", "''") + "' and Password='" + DEncrypt.StringToMD5Hash(pwd) + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    id = int.Parse(dt.Rows[0]["ID"].ToString());
                    Ent_ag = ag.GetModel(id);
                    // An IsEnable of 0 blocks sign-in even with correct credentials, and no
                    // session keys are set.
                    if (Ent_ag.IsEnable == 0)
                    {
                        MessageHelper.Show(this, "您的帐号已被锁定，请联系客服人员！");
                        return;
                    }
                    else
                    {
                        Session["AgentID"] = id;
                        Session["AgentName"] = username;
                        Session["AgentType"] = Ent_ag.AgentLevel;

                        // Response.Redirect ends the current response, so nothing after it runs.
                        Response.Redirect("default.aspx");
                    }
                }
                else
                {
                    MessageHelper.Show(this, "登录名密码错误！");
                }
            }
            else
            {
                MessageHelper.Show(this, "请正确输入用户名和密码！");
            }
        }

        public string GetUserIP()
        {
            string ip;
            if (Request.ServerVariables["HTTP_VIA"] == null)
            {
                ip = Request.UserHostAddress;
            }
            else
            {
                ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];   //返回真实的用户的IP，不是代理服务器的
            }
            return ip;
        }

    }
}
