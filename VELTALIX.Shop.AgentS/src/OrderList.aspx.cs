/*
 * Lists the signed-in agent's type-1 orders in a paged repeater and shows an order's detail lines
 * on demand. Page_Load ends the response when the session lacks AgentName or AgentID, then decides
 * from the optional id query value whose orders to show. BindOrder builds the filter and row range
 * for the pager and rptOrders, and rptOrders_ItemCommand fills rptOrderDetails and reveals Panel1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Agents
{
    public partial class OrderList : System.Web.UI.Page
    {
        /// <summary>
        /// Serves both as the neutral base filter and as the ViewState key under which
        /// pager_PageChanged looks for a saved filter.
        /// </summary>
        private const string vsKey = "1=1";
        VELTALIX.Shop.BLL.SYS_Order od = new VELTALIX.Shop.BLL.SYS_Order();
        VELTALIX.Shop.Model.SYS_Order Mod = new VELTALIX.Shop.Model.SYS_Order();
        VELTALIX.Shop.BLL.SYS_AgentOrderDetails aod = new VELTALIX.Shop.BLL.SYS_AgentOrderDetails();
        VELTALIX.Shop.Model.SYS_AgentOrderDetails Maod = new VELTALIX.Shop.Model.SYS_AgentOrderDetails();
        VELTALIX.Shop.BLL.Products pd = new VELTALIX.Shop.BLL.Products();
        VELTALIX.Shop.Model.Products Mpd = new VELTALIX.Shop.Model.Products();
        int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AgentName"] == null || Session["AgentID"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                id = int.Parse(Request.QueryString["id"]);
                // A requested id is kept only when AgentHelper.IsOwnAgent accepts it for the
                // session agent; otherwise id goes back to 0 and the session agent's own orders
                // are listed.
                if (!AgentHelper.IsOwnAgent(id, int.Parse(Session["AgentID"].ToString())))
                {
                    id = 0;
                }
            }
            if (!this.IsPostBack)
            {
                this.BindOrder(vsKey);
            }
        }

        /// <summary>
        /// Appends O_Type=1 and the CommFlag owner to the caller's filter, so with id 0 and agent 7
        /// it becomes "1=1 and O_Type=1 and CommFlag=7".
        /// </summary>
        private void BindOrder(string where)
        {
            where = where + " and O_Type=1 and CommFlag=" + (id == 0 ? Session["AgentID"].ToString() : id.ToString());
            string orderby = "O_CommID desc";
            // Pager ranges are 1-based and inclusive: page 3 with PageSize 10 gives rows 21 to 30.
            int page_Index = (this.pager.CurrentPageIndex - 1) * this.pager.PageSize + 1;
            int page_End = this.pager.CurrentPageIndex * this.pager.PageSize;
            this.pager.RecordCount = od.GetRecordCount(where);
            this.rptOrders.DataSource = od.GetListByPage(where, orderby, page_Index, page_End);
            this.rptOrders.DataBind();
        }

        protected void rptOrders_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "ShowOrder")
            {
                // Quotes in the order ID are doubled before it goes inside the quoted O_ID filter.
                this.rptOrderDetails.DataSource = aod.GetList("O_ID='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
                this.rptOrderDetails.DataBind();
                Panel1.Visible = true;
            }
        }

        protected void rptOrderDetails_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {

        }
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {

        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            this.BindOrder(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="os"></param>
        /// <returns></returns>
        public string GetOrderStatus(string os)
        {
            string s = string.Empty;
            // Maps "0" to unpaid, "1" to paid and awaiting processing, and "4" to processed; any
            // other value, null included, yields an empty string.
            switch (os)
            {
                case "0":
                    s = "未付款";
                    break;
                case "4":
                    s = "订单已处理";
                    break;
                case "1":
                    s = "已付款,等待处理";
                    break;
            }
            return s;
        }
    }
}
