/*
 * Lists back-office user accounts page by page, with keyword search and bulk delete. Page_Load
 * checks the browse right and binds the first page. BinUser turns the pager's current page into a
 * row range, sets the record count and binds the repeater. Search stores its filter in ViewState
 * under vsKey, so pager_PageChanged can rebind the same filter on later postbacks. Delete collects
 * the checked row ids from the repeater and rebinds the unfiltered list.
 */
using System.Collections.Generic;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;
namespace VELTALIX.Shop.Web.Manage.Admin
{
    /// <summary>
    /// 用户信息表管理-列表
    /// </summary>
    public class List : ManagePage
    {
        protected TextBox txKeyword;
        protected Button btnSearch;
        protected Repeater rptUsers;
        protected Button btnDeleteSelecteds;
        protected Wuqi.Webdiyer.AspNetPager pager;

        #region 页面加载
        /// <summary>
        /// This is an always-true base condition, so other clauses can be appended with "and". The
        /// same string is also the ViewState key for the saved search filter.
        /// </summary>
        private const string vsKey = "1=1";

        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        VELTALIX.Shop.Model.Admin madin = new VELTALIX.Shop.Model.Admin();

        protected void Page_Load(object sender, EventArgs e)
        {
            // CheckPower throws when the right is missing, so the catch below redirects to the
            // admin main page with its message instead of binding.
            try
            {
                CheckPower("后台用户管理", "浏览");
                if (!this.Page.IsPostBack)
                {
                    this.BinUser(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        #endregion 页面加载

        /// <summary>
        /// 根据指定条件绑定数据列表
        /// </summary>
        private void BinUser(string where)
        {
            // Every list this method binds excludes the sysowner account, whatever filter is
            // passed in.
            string strWhere = where + " and Account<>'sysowner'";

            //排序
            string strOrder = "ID asc";

            int minRow;
            int maxRow;

            // Converts the 1-based page index to an inclusive row range; for example, page 3 with
            // PageSize 20 gives rows 41 to 60.
            minRow = (this.pager.CurrentPageIndex - 1) * this.pager.PageSize + 1;
            maxRow = this.pager.CurrentPageIndex * this.pager.PageSize;

            //记录数
            this.pager.RecordCount = admin.GetRecordCount(strWhere);
            // The page query uses the same filter as the record count, so the pager's total
            // matches the rows listed.
            this.rptUsers.DataSource = admin.GetListByPage(strWhere, strOrder, minRow, maxRow);
            this.rptUsers.DataBind();
        }

        // 换页事件
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinds with the filter saved by the last search, or with the base condition if none
            // was saved. The saved filter already carries the sysowner exclusion, and BinUser
            // appends it once more.
            this.BinUser(this.ViewState[vsKey] == null ? vsKey : (string)this.ViewState[vsKey]);
        }
        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("后台用户管理", "删除");
                // Starts the id list with 0 so each checked row can be appended as ",id" and the
                // list is never empty; for example, rows 5 and 9 checked give "0,5,9".
                string ids = "0";
                for (int i = 0; i < this.rptUsers.Items.Count; i++)
                {
                    CheckBox chkinfo = (CheckBox)this.rptUsers.Items[i].FindControl("chkSelected");
                    Label lblid = (Label)this.rptUsers.Items[i].FindControl("Label1");
                    // Rows without the chkSelected control are skipped; the id is read from the
                    // Label1 control of the same row.
                    if (chkinfo != null)
                    {
                        if (chkinfo.Checked)
                        {
                            ids = ids + "," + lblid.Text.Trim();
                        }
                    }
                }

                if (admin.DeleteList(ids))
                {
                    MessageBox.Show(this, "删除成功！");
                    // After a delete the list rebinds with the base condition, not the saved
                    // search filter, and keeps the current page index.
                    this.BinUser(vsKey);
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
            if (this.txKeyword.Text.Trim() != "")
            {
                // Single quotes in the keyword are doubled before the keyword is placed inside the
                // LIKE literal.
                strWhere = strWhere + " and Account like '%" + this.txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            this.ViewState[vsKey] = strWhere + " and Account<>'sysowner'";
            // Resets to page 1 so the new filter is shown from its first rows.
            this.pager.CurrentPageIndex = 1;
            this.BinUser(strWhere);
        }
    }
}
