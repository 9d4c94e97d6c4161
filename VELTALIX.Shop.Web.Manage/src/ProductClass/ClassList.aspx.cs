/*
 * Lists product categories page by page, with name search and bulk delete. BindProductClass
 * appends a fixed condition to any filter, so only categories whose parent is itself a top-level
 * category are listed. It then turns the pager's page into a row range and binds the repeater.
 * Search saves its filter in ViewState for pager_PageChanged to reuse. Delete gathers the checked
 * ids, refuses when any of them still has child categories, and otherwise deletes them and
 * rebinds.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 分类管理
/// </summary>
namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using VELTALIX.Shop.Model;
    using System.Data.SqlClient;

    public class ClassList : ManagePage
    {
        protected TextBox txKeyword;
        protected Button btnSearch;
        protected Repeater rptptype;
        protected LinkButton lnkDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

        public VELTALIX.Shop.BLL.ProductClass pc = new VELTALIX.Shop.BLL.ProductClass();
        #region 页面初始化
        /// <summary>
        /// An always-true base condition that further clauses are appended to; the same string is
        /// the ViewState key under which the search filter is kept.
        /// </summary>
        private const string vsKey = "1=1";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品分类", "浏览");
                if (!IsPostBack)
                {
                    this.BindProductClass(vsKey);
                }
            }
            catch (Exception ex)
            {
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        #endregion 

        private void BindProductClass(string where)
        {

            // Limits the list to rows whose fatherid is the id of a category whose own fatherid is
            // 0.
            string strWhere = where + " and fatherid in (select id from dbo.ProductClass where fatherid=0)";

            string orderBy = "sort asc";

            int minRow;
            int maxRow;

            // The page index is 1-based; for example, page 2 with PageSize 15 gives rows 16 to 30.
            minRow = (this.pager.CurrentPageIndex - 1) * this.pager.PageSize + 1;
            maxRow = this.pager.CurrentPageIndex * this.pager.PageSize;

            //记录数
            this.pager.RecordCount = pc.GetRecordCount(strWhere);
            this.rptptype.DataSource = pc.GetListByPage(strWhere, orderBy, minRow, maxRow);
            this.rptptype.DataBind();
        }

        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品分类", "删除");
                // Seeding with 0 keeps the list non-empty; for example, checked rows 4 and 7 give
                // "0,4,7".
                string ids = "0";
                for (int i = 0; i < this.rptptype.Items.Count; i++)
                {
                    CheckBox chkinfo = (CheckBox)this.rptptype.Items[i].FindControl("chkSelected");
                    Label lblid = (Label)this.rptptype.Items[i].FindControl("Label1");
                    if (chkinfo != null)
                    {
                        if (chkinfo.Checked)
                        {
                            ids = ids + "," + lblid.Text.Trim();
                        }
                    }
                }

                //如果选中分类下包含下级分类，则无权操作
                if (ids.Length > 2 && pc.GetRecordCount("fatherid in (" + ids.Substring(2, ids.Length - 2) + ")") > 0)
                {
                    // Reached when the ids with the leading "0," stripped (for example "4,7" from
                    // "0,4,7") match the fatherid of at least one category. When nothing was
                    // checked, the length test skips the count.
                    MessageBox.Show(this, "选中类型下包含有子分类，无法删除！");
                    return;
                }

                // With nothing checked the list is just "0" and is still passed to DeleteList.
                if (pc.DeleteList(ids))
                {
                    MessageBox.Show(this, "删除成功！");

                    this.BindProductClass(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                // Any error, including a missing delete right, reloads ClassList.aspx with the
                // message.
                MessageBox.ShowAndRedirect(this, ex.Message, "ClassList.aspx");
            }
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Reuses the saved search filter so paging stays within the search results; without
            // one, the base condition is used.
            this.BindProductClass(this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]);
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strWhere = vsKey;
            if (this.txKeyword.Text.Trim() != "")
            {
                strWhere = strWhere + "and name like '%" + this.txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // The pager's current page is kept, so the filtered list is read from that page's row
            // range.
            this.ViewState[vsKey] = strWhere;
            this.BindProductClass(strWhere);
        }
    }
}
