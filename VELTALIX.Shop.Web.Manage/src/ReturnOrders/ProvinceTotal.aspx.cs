/*
 * Shows a paged list of province totals with an optional date range and lets the user delete the
 * checked rows. Conditions are SQL fragments that start with vsKey ("1=1"), so each clause can be
 * appended with " and ". A search saves its fragment in ViewState under that same key, and
 * pager_PageChanged reads it back. BinSpread turns the pager page into a 1-based row range for the
 * business layer. GetProvinceName and GetProvinceAgent look up display text for an area code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public class ProvinceTotals : ManagePage
    {
        protected DeathWebControls.Calendar calstartDate;
        protected DeathWebControls.Calendar calstopDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Repeater rptSpreads;
        protected Wuqi.Webdiyer.AspNetPager pager;

         BLL.ProvinceTotal pt = new BLL.ProvinceTotal();
         Model.S_Record msr = new Model.S_Record();
         BLL.Area area = new BLL.Area();
         BLL.Agent ag = new BLL.Agent();
         Model.Agent mag = new Model.Agent();
         BLL.Members mb = new BLL.Members();
         Model.Members mmb = new Model.Members();

         BLL.Salesman sl = new BLL.Salesman();

        /// <summary>
        /// The value is both the always-true starting condition and the ViewState key for the saved
        /// search.
        /// </summary>
        private const string vsKey = "1=1";  
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The browse permission is checked on every request, postbacks included; a failure
                // redirects to the admin main page.
                CheckPower("销售提成", "浏览");
                if (!IsPostBack)
                    BinSpread(vsKey);
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BinSpread(string where)
        {

            string strWhere = where;
            //构建排序条件
            string order = "ID asc";
            //指定索引范围
            int startindex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            // Example: PageSize 20 on page 2 requests rows 21 to 40, sorted by ID ascending.
            int endindex = pager.CurrentPageIndex * pager.PageSize;
            //设置总记录数，创建分页
            this.pager.RecordCount = pt.GetRecordCount(strWhere);
            rptSpreads.DataSource = pt.GetListByPage(strWhere, order, startindex, endindex);
            rptSpreads.DataBind();
        }
         protected void pager_PageChanged(object sender, EventArgs e)
        {

            // With no saved search, paging uses the bare "1=1" condition and so covers every row.
            BinSpread(this.ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }
        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("销售提成", "删除");
                // The leading "0" keeps the ID list non-empty. Checked IDs 5 and 6 give "0,5,6".
                string Selids = "0";
                for (int i = 0; i < rptSpreads.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)rptSpreads.Items[i].FindControl("chkSelected");
                    Label lbBizID = (Label)rptSpreads.Items[i].FindControl("Label1");
                    if (chk != null && chk.Checked)
                    {
                        Selids = Selids + "," + lbBizID.Text.Trim();
                    }
                }
                if (pt.DeleteList(Selids))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a delete the list is rebound without any date filter.
                    BinSpread(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
       
         protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strWhere = vsKey;
            if (calstartDate.Text.Trim() != "")
            {
                // The start date is padded to 00:00:00 and the stop date to 23:59:59, so both end
                // days are counted whole. Quotes are doubled because each value sits inside a SQL
                // string literal.
                strWhere += " and sDate>='" + calstartDate.Text.Trim().Replace("'", "''") + " 00:00:00'";
            }
            if (calstopDate.Text.Trim() != "")
            {
                strWhere += " and sDate<='" + calstopDate.Text.Trim().Replace("'", "''") + " 23:59:59'";
            }
            // The combined condition is saved so that later page changes keep the same date range.
            this.ViewState[vsKey] = strWhere;
            BinSpread(strWhere);
        }
        public string GetProvinceName(int code)
        {
            // Looks up the area by its code and returns its name.
            return area.GetModel(code).AreaName;
        }
        public string GetProvinceAgent(int code)
        {
            string mcname = "";
            // Takes the first agent row for the province whose ToAgent is 0 and returns its
            // McName; an empty string means no such agent exists.
            DataTable dt = ag.GetList("Province=" + code+" and ToAgent=0").Tables[0];
            if (dt.Rows.Count > 0)
            {
                mcname = dt.Rows[0]["McName"].ToString();
            }
            return mcname;
        }
    }
}
