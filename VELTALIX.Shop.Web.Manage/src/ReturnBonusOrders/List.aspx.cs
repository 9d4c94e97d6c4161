/*
 * Admin list of DailyDividend records, newest AddTime first, with paging and a search on two
 * optional dates. The where clause is kept in view state under the "1=1" key, so every request,
 * page change and search binds with the last chosen filter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.Shop.Data;
using DeathWebControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using Wuqi.Webdiyer;


namespace VELTALIX.Shop.Web.Manage.ReturnBonusOrders
{
    public partial class ReturnBonus : ManagePage
    {

        private BLL.DailyDividend dd = new BLL.DailyDividend();
        private Model.DailyDividend Ent_dd = new Model.DailyDividend();
        /// <summary>
        /// "1=1" is both the view state key and the always-true base clause that date conditions
        /// are appended to.
        /// </summary>
        private const string vsKey = "1=1";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("每日返利", "浏览");
                // Binding happens on every request, postbacks included. On a search postback this
                // runs with the previous filter, and btnSearch then rebinds with the new one.
                BindRecord(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }


        public void BindRecord(string where)
        {
            string whereStr = where;
            string orderby = "AddTime desc";
            // Rows are fetched by 1-based position: page 2 with 15 per page spans rows 16 to 30.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = dd.GetRecordCount(whereStr);
            rptBonus.DataSource = dd.GetListByPage(whereStr, orderby, startIndex, endIndex);
            rptBonus.DataBind();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = vsKey;
            // A date picked in either calendar becomes an inclusive whole-day range, from 00:00:00
            // to 23:59:59 of that day. The creation date filters AddTime and the operation date
            // filters OperTime, and both can apply together. Single quotes are doubled first.
            if (calCreatDate.Text.Trim() != "")
            {
                where += " and AddTime>='" + calCreatDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
                where += " and AddTime<='" + calCreatDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
            if (calOperateDate.Text.Trim() != "")
            {
                where += " and OperTime>='" + calOperateDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
                where += " and OperTime<='" + calOperateDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
            // Saving the clause lets later page changes and requests keep the filter.
            ViewState[vsKey] = where;
            BindRecord(where);
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            BindRecord(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

    }

}
