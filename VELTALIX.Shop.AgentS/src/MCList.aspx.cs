/*
 * Lists the agents below the logged-in agent in a paged repeater and deletes the ones the user
 * ticks. Page_Load sends sessions without AgentName or AgentID to login.aspx. Otherwise it builds
 * a scoping fragment in str from the agent's level. BindMerchant appends that fragment to every
 * where clause, so the first load, paging and the reload after a delete all read the same subtree.
 * The public Get* helpers turn stored codes and IDs into display text.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;
using Wuqi.Webdiyer;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Agents
{
    public partial class MCList : System.Web.UI.Page
    {
        /// <summary>
        /// Serves two purposes: it is the always-true starting where clause, so later conditions
        /// can be added as " and ...", and it is the view-state key under which a saved filter
        /// would be kept.
        /// </summary>
        private const string vsKey = "1=1";
        private VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        private Model.Agent mag = new Model.Agent();
        private VELTALIX.Shop.BLL.Area area = new VELTALIX.Shop.BLL.Area();
        private bool dls = false;
        /// <summary>
        /// SQL fragment appended to every listing query. It is set only for agent levels 1, 2 and
        /// 3; for any other level it stays empty and no scoping is added.
        /// </summary>
        private string str = "";

        System.Data.DataTable dt = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End ends the request here, so the code below runs only when both session
            // values exist.
            if (Session["AgentName"] == null || Session["AgentID"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
            else
            {
                int qid = int.Parse(Session["AgentID"].ToString());
                mag = ag.GetModel(int.Parse(Session["AgentID"].ToString()));
                // Levels 1 and 2 match three tiers. The inner selects collect the children and
                // grandchildren of qid, and the outer test also matches ToAgent = qid. The list
                // therefore holds direct children, grandchildren and great-grandchildren. For
                // example, with qid 5 it includes an agent whose parent's parent's parent is 5.
                if (mag.AgentLevel == 1 || mag.AgentLevel == 2)
                    str = string.Format(" and (ToAgent={0} or ToAgent in (select ID from dbo.Agent where ToAgent={0} or ToAgent in (select ID from dbo.Agent where ToAgent={0})))   ", qid);

                // County-level agents see only the agents whose ToAgent is their own ID.
                if (mag.AgentLevel == 3)
                    str = " and ToAgent = " + qid + "";
            }
            // Binding happens only on the first load; on postbacks the event handlers rebind.
            if (!IsPostBack)
            {
                BindMerchant(vsKey);
            }
        }

        /// <summary>
        /// Converts the pager's 1-based page into an inclusive row range, for example page 3 with
        /// size 10 gives rows 21 to 30. RecordCount is set first so the pager can compute its page
        /// count from the same filter.
        /// </summary>
        private void BindMerchant(string where)
        {
            where += str;
            string sltOrder = "sortNum desc";//排序字段字段,务必记住加desc进行倒序
            int pageStartIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1; //开始页码(包含)
            int pageEndIndex = pager.CurrentPageIndex * pager.PageSize;//结束页码(包含)
            pager.RecordCount = ag.GetRecordCount(where);
            rptptype.DataSource = ag.GetListByPage(where, sltOrder, pageStartIndex, pageEndIndex);
            rptptype.DataBind();
        }

        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            // Seeded with "0" so each selected ID can be added with a leading comma, and so "0"
            // alone marks that nothing was ticked. For example, ticking IDs 7 and 9 yields
            // "0,7,9".
            string daname = "0";
            for (int i = 0; i < rptptype.Items.Count; i++)
            {
                CheckBox cbx = (CheckBox)(rptptype.Items[i].FindControl("chkSelected"));
                // The row's Label1 text is taken as that agent's ID and is concatenated into the
                // list.
                Label lb = (Label)(rptptype.Items[i].FindControl("Label1"));

                if (cbx != null && cbx.Checked)
                {
                    daname = daname + "," + lb.Text.Trim() + "";
                }
            }
            if (daname == "0")
            {
                return;
            }
            // Substring(2) strips the leading "0,", so "0,7,9" becomes "7,9". If any agent has a
            // selected one as its parent, the whole delete is refused; DeleteList itself receives
            // the full string including the 0.
            if (ag.GetRecordCount("ToAgent in (" + daname.Substring(2, daname.Length - 2) + ")") > 0)
            {
                MessageBox.Show(this, "选择代理商包含有下线商家，无法删除！");
            }
            else
            {
                // On success the list is rebound with the plain starting clause plus the scoping
                // fragment.
                if (ag.DeleteList(daname))
                {
                    BindMerchant(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }


        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Uses a saved filter if view state holds one, otherwise the "1=1" starting clause.
            BindMerchant(this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]);
        }

        public string GetCityName(string code)
        {
            // The code must parse as an int; anything else makes int.Parse throw.
            return area.GetModel(int.Parse(code)).AreaName;
        }
        /// <summary>
        /// Maps a level code to its display label; any code outside -1 to 3 yields an empty string.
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

        /// <summary>
        /// A value of -1 shows the "none" label and 0 shows the fixed top-company name. Any other
        /// value is looked up as an agent ID, and that agent's McName is returned.
        /// </summary>
        public string GetParent(int ToAgent)
        {
            if (ToAgent == -1)
            {
                return "无";
            }

            if (ToAgent == 0)
            {
                return "示例公司";
            }
            else
            {
                return ag.GetModel(ToAgent).McName;
            }
        }
    }
}
