/*
 * Lists agent orders page by page and shows the detail lines of one order on demand. The constant
 * vsKey is both the base filter and the ViewState key under which btnSearch_Click saves the
 * current filter, so paging reuses the last search. BindOrder appends the order type, counts the
 * matching rows for the pager and fetches one page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VELTALIX.Shop.Web.Manage.Orders
{
    public partial class AgentOrderList : ManagePage
    {
        BLL.SYS_Order od = new BLL.SYS_Order();
        Model.SYS_Order Mod = new Model.SYS_Order();

        BLL.SYS_AgentOrderDetails aod = new BLL.SYS_AgentOrderDetails();
        Model.SYS_AgentOrderDetails Maod = new Model.SYS_AgentOrderDetails();


        BLL.Agent ag = new BLL.Agent();
        BLL.Members mb = new BLL.Members();

        BLL.Products pd = new BLL.Products();
        Model.Products Mpd = new Model.Products();
        const string vsKey = "1=1";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindOrder(vsKey);
            }
        }
        private void BindOrder(string where)
        {
            string Orderby = "O_CommID desc";
            string where2 = where + " and O_Type=1";
            // Indexes are 1-based and inclusive: page 3 with a page size of 10 gives rows 21 to
            // 30.
            int m_startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int m_endIndex = pager.CurrentPageIndex * pager.PageSize;
            // The count and the page use the same filter, so the pager's total matches the rows
            // shown.
            pager.RecordCount = od.GetRecordCount(where2);
            rptOrders.DataSource = od.GetListByPage(where2, Orderby, m_startIndex, m_endIndex);
            rptOrders.DataBind();

        }
        protected void rptOrders_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "ShowOrder")    
            {
                
                // Single quotes in the order id are doubled before it goes inside the quoted
                // filter.
                rptOrderDetails.DataSource =aod.GetList("O_ID='" + e.CommandArgument.ToString().Replace("'", "''")+"'");
                rptOrderDetails.DataBind();
                Panel1.Visible = true;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string vskey = vsKey;
            if (txOrder.Text.Trim() != "")
            {
                vskey += " and O_ID  like '%" + txOrder.Text.Trim().Replace("'", "''") + "%'";
            }
            if (calStart.Text != "")
            {
                // Each date bound is widened to cover the whole day, from midnight to 23:59:59.
                vskey += " and O_Opratedatetime>='" + calStart.Text.Replace("'", "''") + " 00:00:00'";
            }
            if (calStop.Text.Trim() != "")
            {
                vskey += " and O_Opratedatetime<='" + calStop.Text.Replace("'", "''") + " 23:59:59'";
            }
            // Saved so pager_PageChanged can rebuild the same filter on later postbacks.
            this.ViewState[vsKey] = vskey;
            BindOrder(vskey);
        }

        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {

        }
        public string GetAccountName(string id)
        {
            // int.Parse throws if the id is not an integer.
            return mb.GetModel(int.Parse(id)).Account;
        }
        public string GetMcName(string id)
        {
            return ag.GetModel(int.Parse(id)).McName;
        }
        public string GetProductName(string id)
        {
            return aod.GetModel(id).OD_ProductName;
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Without a saved search, the base filter is used.
            BindOrder((string)this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]);
        }
        /// <summary>
        /// Codes other than 0, 1 and 4 give an empty string.
        /// </summary>
        public string GetOrderStatus(string os)
        {
            string s = string.Empty;
            switch (os)
            {
                case "0":
                    s = "未付款";
                    break;
                case "1":
                    s = "已付款,等待处理";
                    break;
                case "4":
                    s = "订单已处理";
                    break;
            }
            return s;
        }
    }
}
