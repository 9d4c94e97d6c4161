/*
 * Paged admin list of top-level product types: only rows with fatherid 0, ordered by sort
 * ascending. The browse permission is checked on every load. Search adds a name clause, keeps the
 * filter in view state and rebinds, and paging reuses that stored filter. Deleting collects the
 * checked ids. If any selected type has child types, nothing is deleted; otherwise the business
 * layer's DeleteList removes the selection and the list rebinds.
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

namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    public class TypeList : ManagePage
    {
        VELTALIX.Shop.BLL.ProductClass pc = new VELTALIX.Shop.BLL.ProductClass();
        /// <summary>
        /// Serves both as the always-true base condition and as the view-state key for the active
        /// filter.
        /// </summary>
        private const string vsKey = "1=1";
        protected System.Web.UI.WebControls.TextBox txKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Repeater rptptype;
        protected System.Web.UI.WebControls.LinkButton lnkDeleteSelecteds;
        protected AspNetPager pager;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品类型", "浏览");
                if (!IsPostBack)
                {
                    BindProductType(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BindProductType(string where)
        {
            // Every query is narrowed to top-level types. For example, "1=1" becomes "1=1 and
            // fatherid=0".
            string _where = where + " and fatherid=0";
            string orderby = "sort asc";
            // The page is mapped to a 1-based inclusive row window. Page 2 with size 20 gives rows
            // 21 to 40.
            int beginIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = pc.GetRecordCount(_where);
            rptptype.DataSource = pc.GetListByPage(_where, orderby, beginIndex, endIndex);
            rptptype.DataBind();
        }
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品类型", "删除");
                // Starts with "0" so the id list is never empty. Selecting types 4 and 7 yields
                // "0,4,7".
                string strId = "0";
                for (int i = 0; i < rptptype.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)rptptype.Items[i].FindControl("chkSelected");
                    Label lb = (Label)rptptype.Items[i].FindControl("Label1");
                    if (cb != null)
                    {
                        if (cb.Checked)
                        {
                            strId += "," + lb.Text.Trim();
                        }
                    }
                }
                // A length above 2 means at least one id was added. Substring(2) drops the leading
                // "0,", so "0,4,7" becomes "4,7" and the count runs on "fatherid in (4,7)". Any
                // child found blocks the whole batch.
                if (strId.Length > 2 && pc.GetRecordCount("fatherid in (" + strId.Substring(2, strId.Length - 2) + ")") > 0)
                {
                    MessageBox.Show(this, "选中类型下包含有子分类，无法删除！"); return;
                }
                //批量删除
                if (pc.DeleteList(strId))
                {
                    BindProductType(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                // A permission refusal or any other exception shows its message and reloads the
                // list page.
                MessageBox.ShowAndRedirect(this, ex.Message, "TypeList.aspx");
            }
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Reuses the filter saved by the last search, or the base condition if none was saved.
            BindProductType(ViewState[vsKey] == null ? vsKey : (string)ViewState[vsKey]);
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string where = vsKey;
            // Quotes in the keyword are doubled so it stays inside the SQL literal.
            if (txKeyword.Text.Trim() != "")
            {
                where = where + "and name like " + "'%" + txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // Stored so that later page changes keep this search.
            ViewState[vsKey] = where;
            BindProductType(where);
        }
    }
}
