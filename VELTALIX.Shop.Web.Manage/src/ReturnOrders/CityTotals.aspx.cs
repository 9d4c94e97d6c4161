/*
 * Lists CityTotal records for the cities under one parent area, given as the pc query parameter,
 * with date-range search, paging and multi-row delete. BinSpread limits CityCode to Area codes
 * whose ParentID is pc, then asks CityTotal for the count and for one page ordered by opDate,
 * newest first. The search clause is kept in ViewState under vsKey so page changes reuse it.
 * Helper methods map area codes to province, city and city-agent names for display.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DeathWebControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    public partial class CityTotals : ManagePage
    {
        VELTALIX.Shop.BLL.CityTotal ct = new VELTALIX.Shop.BLL.CityTotal();
        VELTALIX.Shop.Model.S_Record msr = new VELTALIX.Shop.Model.S_Record();
        VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        VELTALIX.Shop.Model.Agent mag = new VELTALIX.Shop.Model.Agent();
        VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        VELTALIX.Shop.BLL.Salesman sl = new VELTALIX.Shop.BLL.Salesman();
        VELTALIX.Shop.BLL.Area area = new VELTALIX.Shop.BLL.Area();
        /// <summary>
        /// Serves both as the ViewState key and as the default where clause, which matches every
        /// row.
        /// </summary>
        private const string vsKey = "1=1";
        /// <summary>
        /// Holds the parent area code from the query string; it is read on every request, postbacks
        /// included, before any bind uses it.
        /// </summary>
        int pc = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("销售提成", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["pc"]))
                {
                    pc = int.Parse(Request.QueryString["pc"]);
                }
                else
                {
                    // Without pc the page does not load and sends the user to AdminMain.aspx.
                    MessageBox.ShowAndRedirect(this, "非法进入", "../AdminMain.aspx");
                    return;
                }
                if (!Page.IsPostBack)
                {
                   
                    BinSpread(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        private void BinSpread(string where)
        {
            // With pc=5 and the default clause, this reads "1=1 and CityCode in (select code from
            // dbo.Area where ParentID=5)".
            string cStrWhere = where + " and CityCode in (select code from dbo.Area where ParentID="+pc+")";
            string orderBy = "opDate desc";
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = ct.GetRecordCount(cStrWhere);
            rptSpreads.DataSource = ct.GetListByPage(cStrWhere, orderBy, startIndex, endIndex);
            rptSpreads.DataBind();
        }

        protected void pager_PageChanged(object sender, EventArgs e)
        {
            BinSpread(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }

        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("销售提成", "删除");
                // The id list starts with "0" so it is never empty: with rows 12 and 15 checked it
                // becomes "0,12,15", and with none checked it stays "0".
                String _sel = "0";
                for (int i = 0; i < rptSpreads.Items.Count; i++)
                {
                    CheckBox _chk = (CheckBox)rptSpreads.Items[i].FindControl("chkSelected");
                    // Label1 in each item holds that row's id text, which is appended only when
                    // the item's checkbox exists and is checked.
                    Label _Label1 = (Label)rptSpreads.Items[i].FindControl("Label1");
                    if (_chk != null)
                    {
                        if (_chk.Checked == true)
                        {
                            _sel += "," + _Label1.Text.Trim();
                        }
                    }
                }

                if (ct.DeleteList(_sel))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a delete the grid rebinds with the default clause, not the saved
                    // search clause.
                    BinSpread(vsKey);
                }
                else
                    MessageBox.Show(this, "删除失败！"); 
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string ss = vsKey;           
            DateTime startDate;
            if (DateTime.TryParse(calstartDate.Text.Trim(), out startDate))
            {
                // A date that fails to parse leaves its bound out. With both dates set, the range
                // runs from 00:00:00 on the start day to 23:59:59 on the stop day.
                ss += " and sDate>='" + startDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            DateTime stopDate;
            if (DateTime.TryParse(calstopDate.Text.Trim(), out stopDate))
            {
                ss += " and sDate<='" + stopDate.ToString("yyyy-MM-dd") + " 23:59:59'";
            }
            this.ViewState[vsKey] = ss;
            BinSpread(ss);
        }

        /// <summary>
        /// Looks up the city's area model, then its parent's, and returns the parent's AreaName.
        /// </summary>
        public string GetProvinceName(int code)
        {
            return area.GetModel(area.GetModel(code).ParentID).AreaName;
        }
        public string GetCityName(int code)
        {
            return  area.GetModel(code).AreaName;
        }

        public string GetCityAgent(int code)
        {
            string s = "";
            // Returns McName from the first Agent row for that City with AgentLevel 2, or an empty
            // string when there is none.
            DataTable dt = ag.GetList("City=" + code + " and AgentLevel=2").Tables[0];
            if (dt.Rows.Count > 0)
            {
                s = dt.Rows[0]["McName"].ToString() ;
            }
            return s;
        }
    }
}
