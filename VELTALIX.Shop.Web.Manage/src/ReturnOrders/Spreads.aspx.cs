/*
 * Pages through S_Record rows in ID order, optionally narrowed by an sDate range, and deletes the
 * rows ticked in the repeater. The date filter is stored in ViewState under the base clause key,
 * so page changes keep it. Helper methods turn a record's type code and party ids into display
 * names and party kinds. Codes 0 to 2 are sent by an agent and codes 3 and 4 by a member, while
 * the receiver's kind depends on the code.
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

namespace VELTALIX.Shop.Web.Manage.ReturnOrders
{
    /// <summary>
    /// 推广返利记录
    /// </summary>
    public class Spreads : ManagePage
    {
        protected DeathWebControls.Calendar calstartDate;
        protected DeathWebControls.Calendar calstopDate;
        protected Button btnSearch;
        protected Repeater rptSpreads;
        protected AspNetPager pager;

        private VELTALIX.Shop.BLL.S_Record sr = new VELTALIX.Shop.BLL.S_Record();
        private VELTALIX.Shop.Model.S_Record msr = new VELTALIX.Shop.Model.S_Record();
        private VELTALIX.Shop.BLL.Agent ag = new VELTALIX.Shop.BLL.Agent();
        private VELTALIX.Shop.Model.Agent mag = new VELTALIX.Shop.Model.Agent();
        private VELTALIX.Shop.BLL.Members mb = new VELTALIX.Shop.BLL.Members();
        private VELTALIX.Shop.Model.Members mmb = new VELTALIX.Shop.Model.Members();
        private VELTALIX.Shop.BLL.Salesman sl = new VELTALIX.Shop.BLL.Salesman();
        /// <summary>
        /// Serves both as the always-true starting WHERE clause and as the ViewState key for the
        /// current filter.
        /// </summary>
        const string vsKey = "1=1";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("推广返利", "浏览");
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
        //绑定分页
        private void BinSpread(string where)
        {
            // No fixed condition is added, so the base clause on its own shows every record. For
            // page 4 with a page size of 15, rows 46 to 60 are read.
            string strsql = where;
            string strorder = "ID asc";//排序
            int First = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int End = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = sr.GetRecordCount(strsql);//获取记录数
            rptSpreads.DataSource = sr.GetListByPage(strsql, strorder, First, End);
            rptSpreads.DataBind();
        }
        //换页面绑定
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Falls back to the base clause when no search has stored a filter yet.
            BinSpread(this.ViewState[vsKey] as string ?? vsKey);
        }       

        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("推广返利", "删除");
                // Starting with "0" keeps the id list from being empty; ticking rows with ids 5
                // and 9 gives "0,5,9". TryParse skips label text that is not an integer, so only
                // numbers reach the list.
                string Ids = "0"; 
                for (int i = 0; i < rptSpreads.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)rptSpreads.Items[i].FindControl("chkSelected");//定义以复选框
                    Label b = (Label)rptSpreads.Items[i].FindControl("Label1");
                    if (chk != null)
                    {
                        int id;
                        if (chk.Checked && int.TryParse(b.Text.Trim(), out id))
                        {                          
                            Ids = Ids + "," + id.ToString();                                 
                        }
                    }
                }
                if (sr.DeleteList(Ids))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a successful delete, the list is rebound with the base clause. The
                    // stored date filter then stops applying to what is shown until the pager or a
                    // search uses it again.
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
            DateTime startDate;
            if (DateTime.TryParse(calstartDate.Text.Trim(), out startDate))
            {
                // Each bound is added only when its text parses, and the stop bound runs to
                // 23:59:59 so the whole stop day counts.
                strWhere += " and sDate>='" + startDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            DateTime stopDate;
            if (DateTime.TryParse(calstopDate.Text.Trim(), out stopDate))
            {
                strWhere += " and sDate<='" + stopDate.ToString("yyyy-MM-dd") + " 23:59:59'";
            }
            this.ViewState[vsKey] = strWhere;
            BinSpread(strWhere);
        }

        /// <summary>
        /// Codes 0 to 2 look up an agent by numeric id and show McName, and codes 3 and 4 look up a
        /// member by id and show Account. Any other code returns an empty string.
        /// </summary>
        public string SendUser(string IdOrNum, int type)
        {
            string name="";
            if (type == 0 || type == 1 || type == 2) 
            {
                name =ag.GetModel(int.Parse(IdOrNum)).McName;
            }
            if (type == 3 || type == 4)
            {
               name= mb.GetModel(int.Parse(IdOrNum)).Account;
            }
            return name;
        }
        /// <summary>
        /// Codes 1 and 3 find a member by user number, passed as text without parsing. Codes 0 and
        /// 4 find an agent by id, code 2 finds a salesman by id, and other codes give an empty
        /// string.
        /// </summary>
        public string ReciveUser(string IdOrNum, int type)
        {
            string name="";
            if (type == 1 || type == 3)
            {
                name = mb.GetModelByUserNum(IdOrNum).Account;
            }
            if (type == 0 || type == 4)
            {
                name = ag.GetModel(int.Parse(IdOrNum)).McName;
            }
            if (type == 2)
            {
                name = sl.GetModel(int.Parse(IdOrNum)).UserName;
            }
            return name;
        }
        /// <summary>
        /// Labels the same code groups as SendUser: 商户 for 0 to 2 and 用户 for 3 and 4.
        /// </summary>
        public string SendUserType(int type)
        {
            string name = "";
            if (type == 0 || type == 1 || type == 2)
            {
                name = "商户";
            }
            if (type == 3 || type == 4)
            {
                name = "用户";
            }
            return name;
        }
        /// <summary>
        /// Labels the same code groups as ReciveUser: 用户 for 1 and 3, 商户 for 0 and 4, and 业务员 for
        /// 2.
        /// </summary>
        public string ReciveUserType(int type)
        {
            string name = "";
            if (type == 1 || type == 3)
            {
                name = "用户";
            }
            if (type == 0 || type == 4)
            {
                name = "商户";
            }
            if (type == 2)
            {
                name = "业务员";
            }
            return name;
        }
    }
}
