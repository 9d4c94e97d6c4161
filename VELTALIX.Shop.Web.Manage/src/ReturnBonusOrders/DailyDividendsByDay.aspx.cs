/*
 * Pages through bonus records for a single day. After the browse permission check, a date query
 * parameter is reformatted into the time filter and shown in Label1. BindRecord asks
 * RebatesByBonus for the total count and for one page of rows, ordered by ID descending. The where
 * clause kept in ViewState under vsKey is reused when the pager changes page, and any exception
 * sends the user to List.aspx.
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
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ReturnBonusOrders
{
    public partial class DailyDividendsByDay : ManagePage
    {
        VELTALIX.Shop.BLL.RebatesByBonus rbb = new VELTALIX.Shop.BLL.RebatesByBonus();
        /// <summary>
        /// Serves both as the ViewState key and as the default where clause, which matches every
        /// row.
        /// </summary>
        private const string vsKey = "1=1";
        private string time = "";
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("每日返利", "浏览");

                if (!string.IsNullOrEmpty(Request.QueryString["date"]))
                {
                    string time = Request.QueryString["date"];
                    // This runs on every request, postbacks included, so time is set before any
                    // bind. With "yyy" the year prints with at least three digits, so a four-digit
                    // year is unchanged.
                    this.time = DateTime.Parse(time).ToString("yyy/MM/dd");
                    Label1.Text = time;
                }
                if (!Page.IsPostBack)
                {
                    BindRecord(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }

        private void BindRecord(string where)
        {
            string cOrderBy = "ID desc";

            // For page 3 with a page size of 20, startIndex is 41 and endIndex is 60, counting
            // from one.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;

            pager.RecordCount = rbb.GetDayBonusPageCount(where,time);
            rptDayBouns.DataSource = rbb.GetDayBonusByPage(where, time, cOrderBy, startIndex, endIndex);
            rptDayBouns.DataBind();
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            BindRecord(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

        public string GetAccount(string id)
        {
            return mb.GetModel(int.Parse(id)).Account;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Search saves and uses an empty where clause, which replaces the default vsKey clause
            // on later page changes.
            string ss = "";
            ViewState[vsKey] = ss;
            BindRecord(ss);
        }
    }
}
