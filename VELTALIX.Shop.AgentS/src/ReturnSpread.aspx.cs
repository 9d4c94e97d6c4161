/*
 * Lists the logged-in agent's spread-return records, with paging and an optional creation-date
 * filter. Every list and count goes through BindRecord, which adds the session AgentID and sType 0
 * to whatever filter it is given. A search stores its filter in view state under vsKey;
 * pager_PageChanged reads it back and falls back to "1=1" when none is stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Agents
{
    public partial class ReturnSpread : System.Web.UI.Page
    {
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        VELTALIX.Shop.Model.Admin Ent_admin = new VELTALIX.Shop.Model.Admin();
        VELTALIX.Shop.BLL.ReturnFromSpread rs = new VELTALIX.Shop.BLL.ReturnFromSpread();
        VELTALIX.Shop.Model.ReturnFromSpread mrs = new VELTALIX.Shop.Model.ReturnFromSpread();
        VELTALIX.Shop.BLL.UserToBank utb = new VELTALIX.Shop.BLL.UserToBank();
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.BLL.Salesman Salesman = new VELTALIX.Shop.BLL.Salesman();
        /// <summary>
        /// Serves as both the neutral base clause and the name of the view-state entry for the
        /// saved filter.
        /// </summary>
        private const string vsKey = "1=1";
        public string tempPath;//下载的文件目录
        public string outPutPath;//发放出来的文件列表
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End ends the request when either agent value is missing from the session.
            if (Session["AgentName"] == null || Session["AgentID"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
            if (!this.Page.IsPostBack)
            {
                BindRecord(vsKey);
            }
        }

        /// <summary>
        /// Ownership and type conditions are added here, so callers pass only the date part of the
        /// filter.
        /// </summary>
        private void BindRecord(string where)
        {
            where = where + " and T.UserID=" + Session["AgentID"].ToString() + " and T.sType=0";
            string sltOrder = "CreatDate desc";//排序字段字段,务必记住加desc进行倒序
            // The first row of the page is counted from 1, for example page 1 with size 15 gives
            // rows 1 to 15.
            int pageStartIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1; //开始页码(包含)
            int pageEndIndex = pager.CurrentPageIndex * pager.PageSize;//结束页码(包含)
            // RecordCount is set from the same filter before binding, so the pager and the rows
            // agree.
            pager.RecordCount = rs.GetRecordCount(where);
            rptOrders.DataSource = rs.GetOrderList(where, sltOrder, pageStartIndex, pageEndIndex);
            rptOrders.DataBind();
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Uses the saved search if there is one, so moving between pages keeps the dates.
            BindRecord((this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]));
        }
        /// <summary>
        /// Looks up the name by type: 0 gives the agent's McName, 1 the member's Account and 2 the
        /// salesman's UserName. Any other type yields an empty string.
        /// </summary>
        public string GetUserName(int id, int type)
        {
            string s = "";
            if (type == 0)
            {
                s = ag.GetModel(id).McName;
            }
            if (type == 1)
            {
                s = mb.GetModel(id).Account;

            }

            if (type == 2)
            {
                s = Salesman.GetModel(id).UserName;
            }
            return s;
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = vsKey;
            // An empty date box adds no bound. A start date counts from 00:00:00 and an end date
            // runs to 23:59:59, and quotes are doubled inside the literals.
            if (calCreatDate.Text.Trim() != "")
            {
                where += " and T.CreatDate>='" + calCreatDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
            }
            if (calOperateDate.Text.Trim() != "")
            {
                where += " and T.CreatDate<='" + calOperateDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
            // Saving before binding lets pager_PageChanged rebuild the same result set.
            this.ViewState[vsKey] = where;
            BindRecord(where);
        }
    }
}
