/*
 * Lists product units in a Repeater paged by an AspNetPager, sorted by "sort", with no search.
 * Every bind uses the unfiltered "1=1" condition: the first load, each page change and the refresh
 * after deleting checked rows. Browse and delete permissions are checked before each action, and a
 * thrown exception redirects with its message.
 */
using System;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductUnit
{
    /// <summary>
    /// 商品单位管理
    /// </summary>
    public partial class List : ManagePage
    {
        /// <summary>
        /// Business object shared by the count, page and delete calls within one request.
        /// </summary>
        private VELTALIX.Shop.BLL.ProductUnit pu = new VELTALIX.Shop.BLL.ProductUnit();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品单位", "浏览");
                if (!IsPostBack)
                {
                    this.BindProductUnit("1=1");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");

            }
        }

        #region 绑定商品单位

        /// <summary>
        /// 绑定商品单位
        /// </summary>
        /// <param name="where"></param>
        private void BindProductUnit(string where)
        {
            string str_where = where;
            string orderby = "sort asc";
            // The pager page is 1-based and the range is inclusive, so page 1 of size 20 covers
            // rows 1 to 20.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = this.pu.GetRecordCount(str_where);
            this.rptpu.DataSource = this.pu.GetListByPage(str_where, orderby, startIndex, endIndex);
            this.rptpu.DataBind();
        }
        #endregion

        #region 被选中的商品库单位进行删除
        /// <summary>
        /// 删除对应的选中的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品单位", "删除");
                //循环每一列
                string sIDList = "0";
                for (int i = 0; i < rptpu.Items.Count; i++)
                {
                    CheckBox chkSelected = (CheckBox)rptpu.Items[i].FindControl("chkSelected");
                    // The label holds the unit's ID; a checked item without this label makes
                    // lblId.Text throw into the catch.
                    Label lblId = (Label)rptpu.Items[i].FindControl("Label1");

                    if (chkSelected != null)
                    {
                        if (chkSelected.Checked)
                        {
                            sIDList = sIDList + "," + lblId.Text.Trim();
                        }

                    }
                }
                if (pu.DeleteList(sIDList))
                {
                    // A successful delete rebinds the list; a failure only shows a message and
                    // leaves the list as it was.
                    BindProductUnit("1=1");
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                // Exceptions, a refused delete permission included, redirect back to this list
                // page.
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");

            }
        }
        #endregion

        #region 列表控件的相关事件
        /// <summary>
        /// 列表控件的分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void pager_PageChanged(object sender, EventArgs e)
        {
            // Paging has no saved filter to restore and always binds the full list.
            BindProductUnit("1=1");
        }
        #endregion
    }
}
