/*
 * Assigns a login name and sets the password for one agent chosen by the id query value. Every
 * request reloads the agent into mag, so the save handler updates the stored record. The first
 * load shows the name and level and locks the login name once one exists. Saving checks modify
 * permission, enforces a unique new name, requires a password and stores its hash.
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
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.merchant
{
    public partial class LoginName : ManagePage
    {
        BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        Model.Agent mag = new VELTALIX.Shop.Model.Agent();
        BLL.Area area = new VELTALIX.Shop.BLL.Area();
        Model.Area mar = new VELTALIX.Shop.Model.Area();
        private int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("代理商管理", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    id = int.Parse(Request.QueryString["id"]);
                    mag = ag.GetModel(id);
                }
                else
                {
                    // A missing id sends the user back to the agent list.
                    MessageBox.ShowAndRedirect(this, "非法进入", "List.aspx?dls=1");
                }
                if (!IsPostBack)
                {
                    BindAgent();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx?dls=1");
            }
        }
        private void BindAgent()
        {
            lblMcName.Text = mag.McName;
            lblMcLevel.Text = GetAgentLevel(mag.AgentLevel.ToString());
            txName.Text = mag.LoginName;
            if (txName.Text != "")
            {
                // Enabled is kept in view state, so on later postbacks the name field stays locked
                // and btnSave_Click skips the name branch.
                txName.Enabled = false;
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("代理商管理", "修改");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string name = txName.Text.Trim();
            string psw = txPassword.Text.Trim();
            // Only an agent without a login name reaches this branch.
            if (txName.Enabled)
            {
                if (name == "")
                {
                    MessageBox.Show(this, "请正确填写相关信息");
                    return;
                }
                // Any existing row with this name blocks the assignment; single quotes are doubled
                // inside the quoted filter.
                DataTable dt = ag.GetList("LoginName='" + name.Replace("'", "''") + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    MessageBox.Show(this,"改登录名已分配给其他代理商");
                    return;
                }
                mag.LoginName = name;
            }

            if (psw == "")
            {
                MessageBox.Show(this, "密码不能为空");
                return;
            }
            // The password is replaced on every save and stored only as the hash from
            // DEncrypt.StringToMD5Hash.
            mag.Password = DEncrypt.StringToMD5Hash(psw);
            // Update's boolean result picks either the success redirect or a failure message.
            if(ag.Update(mag))
            {
                MessageBox.ShowAndRedirect(this, "修改成功", "List.aspx?dls=1");
            }
            else
            {
                MessageBox.Show(this, "修改失败");
            }


            
        }
        /// <summary>
        /// Maps level codes -1 through 3 to their labels; any other code gives an empty string.
        /// </summary>
        public string GetAgentLevel(string num)
        {
            string s = "";
            switch (num)
            {
                case "-1":
                    s = "散户";
                    break;
                case "0":
                    s = "普通商户";
                    break;
                case "1":
                    s = "省级代理";
                    break;
                case "2":
                    s = "市级代理";
                    break;
                case "3":
                    s = "县/区级代理";
                    break;
            }
            return s;
        }

    }
}
