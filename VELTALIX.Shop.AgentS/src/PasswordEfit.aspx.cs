/*
 * Lets a logged-in agent change its login password. Page_Load sends sessions without agent name
 * and ID to login.aspx. Otherwise it loads the agent record into Ent_ag on every request,
 * including postbacks, and fills the name box only on the first load. btnSave_Click validates the
 * three inputs, compares the MD5 hash of the old password with the stored value, and saves the new
 * hash through Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


namespace VELTALIX.Shop.Agents
{
    public partial class PasswordEfit : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent Ent_ag = new VELTALIX.Shop.Model.Agent();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AgentName"] == null || Session["AgentID"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
            else
            {
                // Page fields are rebuilt on each request, so the record must be reloaded here for
                // btnSave_Click to see it.
                Ent_ag = ag.GetModel(int.Parse(Session["AgentID"].ToString()));
            }
            if (!this.Page.IsPostBack)
            {
                txName.Text = Session["AgentName"].ToString();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string pwd = txtpwd.Text.Trim();
            string newpwd = txtpwd2.Text.Trim();
            string queren = txtpwd3.Text.Trim();

            // The checks run in order: old password present, new password present, confirmation
            // equal. The first failure shows its message and stops.
            if (pwd == "")
            {
                MessageHelper.Show(this, "输入原始登录密码！");
                return;
            }

            if (newpwd == "")
            {
                MessageHelper.Show(this, "输入新登录密码！");
                return;
            }

            if (newpwd != queren)
            {
                MessageHelper.Show(this, "两次密码输入不一致！");
                return;
            }

            // An ID above zero is taken as a successfully loaded record; otherwise the user gets a
            // timeout message and is sent to Login.aspx.
            if (Ent_ag.ID > 0)
            {
                // The stored password is a hash, so the typed password is hashed before comparing.
                // Equals is case-sensitive, so the stored and computed hex must use the same
                // letter case.
                if (!Ent_ag.Password.Equals(Common.DEncrypt.DEncrypt.StringToMD5Hash(pwd)))
                {
                    MessageHelper.Show(this, "原登录密码不正确！");
                    return;
                }


                // Only the hash is stored. On success the user is redirected to Information.aspx.
                Ent_ag.Password = Common.DEncrypt.DEncrypt.StringToMD5Hash(newpwd);
                if (ag.Update(Ent_ag))
                {
                    MessageHelper.Show(this, "登录密码修改成功！", "Information.aspx");
                }
                else
                {
                    MessageHelper.Show(this, "登录密码修改失败！");
                }
            }
            else
            {
                MessageHelper.Show(this, "登录超时，请重新登录！", "Login.aspx");
            }
        }
    }
}
