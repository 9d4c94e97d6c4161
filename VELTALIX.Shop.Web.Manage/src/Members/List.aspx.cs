/*
 * Admin list of members, shown in pages. Page load checks the browse permission and throws on
 * refusal. The first load binds with the always-true condition "1=1". Search appends a keyword
 * clause, stores the resulting filter in view state and rebinds. Paging reads that stored filter
 * back, so changing pages keeps the search. The selection handler walks the repeater rows and
 * gathers the ids of checked rows into a comma-separated string that starts with "0".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using AspNetPager = Wuqi.Webdiyer.AspNetPager;

namespace VELTALIX.Shop.Web.Manage.Members
{
    public class List : ManagePage
    {
        VELTALIX.Shop.BLL.Members users = new VELTALIX.Shop.BLL.Members();
        VELTALIX.Shop.Model.Members muser = new VELTALIX.Shop.Model.Members();
        /// <summary>
        /// Serves two roles: it is the base SQL condition "1=1", which is always true so clauses
        /// can be appended, and it is the view-state key under which the current filter is kept.
        /// </summary>
        private const string vsKey = "1=1";
        protected System.Web.UI.WebControls.TextBox txKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Repeater rptUsers;
        protected System.Web.UI.WebControls.LinkButton lnkDeleteSelecteds;
        protected AspNetPager pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("会员管理", "浏览");
                if (!Page.IsPostBack)
                {
                    BinUser(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BinUser(string where)
        {
            string _where = where;
            string orderby = "UID desc";
            // The page is converted into a 1-based inclusive row window. For example, page 3 with
            // size 10 gives rows 21 to 30. RecordCount is set so the pager can work out how many
            // pages exist.
            int beginIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = users.GetRecordCount(_where);
            rptUsers.DataSource = users.GetListByPage(_where, orderby, beginIndex, endIndex);
            rptUsers.DataBind();
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Before any search has run, the view-state entry is null and the unfiltered base
            // condition is used.
            BinUser((string)ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = vsKey;
            // Single quotes in the keyword are doubled so it stays one SQL string literal. For
            // example, O'Neil becomes '%O''Neil%'.
            if (txKeyword.Text.Trim() != "")
            {
                where = where + "and Account like " + "'%" + txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // Saved so that pager_PageChanged re-applies the same filter on later postbacks.
            ViewState[vsKey] = where;
            BinUser(where);
        }
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("会员管理", "删除");
                // Starting with "0" keeps the list non-empty. Checking the rows labelled 5 and 9
                // gives "0,5,9".
                string strId = "0";
                for (int i = 0; i < rptUsers.Items.Count; i++)
                {
                    // Rows without a chkSelected control are skipped. Label1 supplies the row's id
                    // text.
                    CheckBox cb = (CheckBox)rptUsers.Items[i].FindControl("chkSelected");
                    Label lb = (Label)rptUsers.Items[i].FindControl("Label1");
                    if (cb != null)
                    {
                        if (cb.Checked)
                        {
                            strId += "," + lb.Text.Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
            }
        }
    }
}
