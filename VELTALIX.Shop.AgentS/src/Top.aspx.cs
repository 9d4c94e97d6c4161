/*
 * Fills the top frame with the logged-in agent's name and level, and handles logout. Page_Load
 * sends sessions without agent name and ID to login.aspx in the top window. Otherwise it loads the
 * agent, hides liMC for levels 0 and below, and shows McName together with the label from
 * GetAgentLevel. LinkButton1_Click clears the agent session keys and reopens the login page in the
 * top window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VELTALIX.Shop.Agents
{
    public partial class Top : System.Web.UI.Page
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
                Ent_ag = ag.GetModel(int.Parse(Session["AgentID"].ToString()));
                // Levels -1 and 0 hide liMC, so only levels 1 and above see that menu item.
                if (Ent_ag.AgentLevel <= 0)
                {
                    liMC.Visible = false;
                }
                Label1.Text = Ent_ag.McName;
                Label2.Text = GetAgentLevel(Ent_ag.AgentLevel.ToString());
            }
        }
        /// <summary>
        /// Without a Via header the direct client address is used. Otherwise the X-Forwarded-For
        /// header is returned as sent, which can be a comma-separated list.
        /// </summary>
        public string GetUserIP()
        {
            string ip;
            if (Request.ServerVariables["HTTP_VIA"] == null)
            {
                ip = Request.UserHostAddress;
            }
            else
            {
                ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            }
            return ip;
        }
        /// <summary>
        /// Maps level codes -1 to 3 to their labels; any other code yields an empty string.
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
                default: break;

            }
            return s;
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // Clearing these keys makes the session checks on the other agent pages fail, so they
            // return to login.aspx.
            Session["AgentID"] = null;
            Session["AgentName"] = null;
            Session["AgentType"] = null;
            Response.Write("<script>window.open('login.aspx','_top');</script>");
            Response.End();
        }
    }
}
