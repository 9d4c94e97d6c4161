/*
 * Lists orders whose O_Type is 0, a page at a time. The list can be narrowed by part of an order
 * number and by a date range, and a row's ShowOrder command shows that order's detail lines in a
 * panel. The search filter is kept in ViewState so that page changes reuse it.
 */
using System;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Wuqi.Webdiyer;

namespace VELTALIX.Shop.Web.Manage.Orders
{
    public class OrderList : ManagePage
    {
        protected TextBox txOrder;
        protected DeathWebControls.Calendar calStart;
        protected DeathWebControls.Calendar calStop;
        protected Button btnSearch;
        protected Repeater rptOrders;
        protected AspNetPager pager;
        protected Panel Panel1;
        protected Repeater rptOrderDetails;

        private VELTALIX.Shop.BLL.SYS_Order od = new VELTALIX.Shop.BLL.SYS_Order();
        private VELTALIX.Shop.Model.SYS_Order Mod = new VELTALIX.Shop.Model.SYS_Order();
        private VELTALIX.Shop.BLL.SYS_OrderDetails odd = new VELTALIX.Shop.BLL.SYS_OrderDetails();
        private VELTALIX.Shop.Model.SYS_OrderDetails Modd = new VELTALIX.Shop.Model.SYS_OrderDetails();
        private VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        private VELTALIX.Shop.BLL.Products pd = new VELTALIX.Shop.BLL.Products();
        private VELTALIX.Shop.Model.Products Mpd = new VELTALIX.Shop.Model.Products();
        /// <summary>
        /// "1=1" does two jobs. It is the always-true base WHERE clause, so more conditions can be
        /// added with " and ...", and it is the ViewState key under which the current filter is
        /// stored.
        /// </summary>
        const string vsKey = "1=1";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindOrder(vsKey); 
            }
        }
        //绑定分页
        private void BindOrder(string where)
        {
            //定义查询语句
            string strsql = where + " and O_Type=0";
            // Rows First through End are read inclusive from the sorted result; for page 3 with a
            // page size of 10, that is rows 21 to 30. Setting RecordCount lets the pager work out
            // how many pages exist.
            string strorder = "O_CommID desc";//排序
            int First = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int End = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = od.GetRecordCount(strsql);
            rptOrders.DataSource = od.GetListByPage(strsql, strorder, First, End);
            rptOrders.DataBind();
        }
        protected void rptOrders_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "ShowOrder")
            {
                // CommandArgument carries the order number, which is quoted with its single quotes
                // doubled.
                rptOrderDetails.DataSource = odd.GetList("O_ID='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
                rptOrderDetails.DataBind();
                Panel1.Visible = true;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strWhere = vsKey;
            if (txOrder.Text.Trim() != "")
            {
                // The text is matched anywhere in O_ID, so "12" finds every order number that
                // contains 12.
                strWhere += " and O_ID  like '%" + txOrder.Text.Trim().Replace("'", "''") + "%'";
            }
            DateTime startDate;
            // Empty or unparseable date text just drops that bound. The start bound begins at
            // midnight and the stop bound ends at 23:59:59, so the whole stop day is included.
            if (DateTime.TryParse(calStart.Text, out startDate))
            {
                strWhere += " and O_Opratedatetime>='" + startDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            DateTime stopDate;
            if (DateTime.TryParse(calStop.Text.Trim(), out stopDate))
            {
                strWhere += " and O_Opratedatetime<='" + stopDate.ToString("yyyy-MM-dd") + " 23:59:59'";
            }
            this.ViewState[vsKey] = strWhere;
            BindOrder(strWhere);
        }
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Before any search, ViewState holds no filter, so the base clause is used.
            BindOrder((string)this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]);
        }

        /// <summary>
        /// Parses the member id text; a non-numeric id makes int.Parse throw.
        /// </summary>
        public string GetAccountName(string id)
        {
            return mb.GetModel(int.Parse(id)).Account;
        }
        public string GetProductName(string id)
        {
            return pd.GetModel(int.Parse(id)).Name;
        }
        /// <summary>
        /// Only codes 0, 1 and 4 have labels; any other code shows an empty string.
        /// </summary>
        public string GetOrderStatus(string os)
        {
            string show = string.Empty;
            switch (os)
            {
                case "0":
                    show = "买家未付款";
                    break;
                case "1":
                    show = "买家已付款,等发货";
                    break;
                case "4":
                    show = "订单已处理";
                    break;
            }
            return show;
        }
    }
}
