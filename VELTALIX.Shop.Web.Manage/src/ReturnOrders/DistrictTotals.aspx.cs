/*
 * Shows district totals for the districts under one parent area, whose code arrives as the "cc"
 * query value and is required on every request. BinSpread adds a subquery that limits DistrictCode
 * to the area children of cc, then binds one page ordered by opDate, newest first. The search
 * builds inclusive sDate bounds and keeps them in ViewState for paging. The public lookup methods
 * turn area codes into district, city and province names, and into a district's level-3 agent
 * name.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public partial class DistrictTotals : ManagePage
    {
        /// <summary>
        /// The constant is both the unfiltered condition and the ViewState key for the saved search
        /// condition.
        /// </summary>
        private const string vsKey = "1=1";
        private VELTALIX.Shop.BLL.DistrictTotal districtTotal = new VELTALIX.Shop.BLL.DistrictTotal();
        VELTALIX.Shop.Model.DistrictTotal msr = new VELTALIX.Shop.Model.DistrictTotal();
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent mag = new VELTALIX.Shop.Model.Agent();
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        VELTALIX.Shop.BLL.Salesman sl = new VELTALIX.Shop.BLL.Salesman();
        VELTALIX.Shop.BLL.Area area = new VELTALIX.Shop.BLL.Area();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("销售提成", "浏览");
               // cc is read again on every request, postbacks included, because it is held only in
               // a field; a non-numeric value makes int.Parse throw into the catch.
               if(!string.IsNullOrEmpty(Request.QueryString["cc"]))
               {
                   cc = int.Parse(Request.QueryString["cc"]);
               }
               else
               {
                   // Without cc the page redirects, and the return stops any binding.
                   MessageBox.ShowAndRedirect(this, "非法进入", "../AdminMain.aspx");
                   return;
               }
                if (!this.IsPostBack)
                {
                    this.BinSpread(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");

            }
        }

        /// <summary>
        /// 绑定提成
        /// </summary>
        /// <param name="where"></param>
        private void BinSpread(string where)
        {
            // With cc 5 and no search, this gives "1=1 and DistrictCode in (select code from
            // dbo.Area where ParentID=5)".
            string str_where = where+" and DistrictCode in (select code from dbo.Area where ParentID="+cc+")";
            string orderby = "opDate desc";
            // The range is 1-based and inclusive: page 2 of size 10 covers rows 11 to 20.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = this.districtTotal.GetRecordCount(str_where);
            this.rptSpreads.DataSource = this.districtTotal.GetListByPage(str_where, orderby, startIndex, endIndex);
            this.rptSpreads.DataBind();
        }
        
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Paging reuses the saved search condition, or the unfiltered one before any search.
            this.BinSpread(this.ViewState[vsKey] == null ? vsKey : (String)this.ViewState[vsKey]);
        }

        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("销售提成", "删除");
                // A leading "0" keeps the ID list non-empty, so no checked rows gives just "0".
                string sIDList = "0";
                for (int i = 0; i < rptSpreads.Items.Count; i++)
                {
                    CheckBox chkSelected = (CheckBox)rptSpreads.Items[i].FindControl("chkSelected");
                    Label lblId = (Label)rptSpreads.Items[i].FindControl("Label1");

                    if (chkSelected != null)
                    {
                        if (chkSelected.Checked)
                        {
                            sIDList = sIDList + "," + lblId.Text.Trim();
                        }

                    }
                }
                if (districtTotal.DeleteList(sIDList))
                {
                    MessageBox.Show(this, "删除成功！");
                    // Rebinding after a delete uses the unfiltered condition, so dates from the
                    // last search are not applied.
                    this.BinSpread(vsKey);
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
            string where = vsKey;
            DateTime startDate;
            // Blank or unparseable dates add no bound; a valid start date becomes the bound at
            // 00:00:00 of that day.
            if (calstartDate.Text.Trim() != "" && DateTime.TryParse(calstartDate.Text.Trim(), out startDate))
            {
                where += " and sDate>='" + startDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            DateTime stopDate;
            // The end bound is 23:59:59 of the given day, so that whole day is included.
            if (calstopDate.Text.Trim() != "" && DateTime.TryParse(calstopDate.Text.Trim(), out stopDate))
            {
                where += " and sDate<='" + stopDate.ToString("yyyy-MM-dd") + " 23:59:59'";
            }
            ViewState[vsKey] = where;
            this.BinSpread(where);

        }

        public string GetProvinceName(int code)
        {
            // Climbs two parent links from the code and returns that area's name; a missing level
            // makes the chained GetModel calls throw.
            return this.area.GetModel(this.area.GetModel(this.area.GetModel(code).ParentID).ParentID).AreaName;
        }

        public string GetCityName(int code)
        {
            // Returns the name of the code's direct parent area.
            return this.area.GetModel(this.area.GetModel(code).ParentID).AreaName;
        }

        public string GetDistrictName(int code)
        {
            return this.area.GetModel(code).AreaName;
        }

        public string GetDistrictAgent(int code)
        {
            string str_Agent = "";
            // Takes the first agent with AgentLevel 3 for that district, or an empty string when
            // there is none.
            DataTable tAgent = ag.GetList("District=" + code + " and AgentLevel=3").Tables[0];
            if (tAgent.Rows.Count > 0)
            {
                str_Agent = tAgent.Rows[0]["McName"].ToString();
            }
            return str_Agent;
        }

        /// <summary>
        /// Stays 0 until Page_Load parses the query value.
        /// </summary>
        private int cc = 0;
    }

}
