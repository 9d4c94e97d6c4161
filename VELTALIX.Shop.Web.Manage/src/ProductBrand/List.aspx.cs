/*
 * Lists product brands in a Repeater paged by an AspNetPager, sorted by "sort". The search handler
 * builds a name condition and stores it in ViewState, so later page changes reuse it. Deleting
 * checked rows rebinds with the unfiltered condition, and any exception during deletion returns to
 * List.aspx.
 */
using System;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductBrand
{
    public partial class List : ManagePage
    {
        private VELTALIX.Shop.BLL.ProductBrand pb = new VELTALIX.Shop.BLL.ProductBrand();
        /// <summary>
        /// The same constant serves two purposes: it is the unfiltered where condition, and it is
        /// also the ViewState key under which the current search condition is saved.
        /// </summary>
        private const string vsKey = "1=1";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.CheckPower("商品品牌", "浏览");
                if (!IsPostBack)
                {
                    this.ProductBrand(vsKey);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");

            }
        }

        #region 绑定商品品牌

        /// <summary>
        /// 绑定商品品牌
        /// </summary>
        /// <param name="where"></param>
        private void ProductBrand(string where)
        {
            string str_where = where;
            string orderby = "sort asc";
            // The pager page is 1-based and the range is inclusive: page 2 of size 15 gives rows
            // 16 to 30.
            int startIndex = (pager.CurrentPageIndex - 1) * pager.PageSize + 1;
            int endIndex = pager.CurrentPageIndex * pager.PageSize;
            pager.RecordCount = this.pb.GetRecordCount(str_where);
            this.rptpb.DataSource = this.pb.GetListByPage(str_where, orderby, startIndex, endIndex);
            this.rptpb.DataBind();
        }
        #endregion

        #region 被选中的商品品牌进行删除
        /// <summary>
        /// 删除对应的选中的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品品牌", "删除");
                //循环每一列
                string sIDList = "0";
                for (int i = 0; i < rptpb.Items.Count; i++)
                {
                    CheckBox chkSelected = (CheckBox)rptpb.Items[i].FindControl("chkSelected");
                    Label lblId = (Label)rptpb.Items[i].FindControl("Label1");

                    if (chkSelected != null)
                    {
                        if (chkSelected.Checked)
                        {
                            sIDList = sIDList + "," + lblId.Text.Trim();
                        }

                    }
                }
                if (pb.DeleteList(sIDList))
                {
                    // Rebinding uses the unfiltered condition, so any search saved in ViewState is
                    // not applied to the refreshed list.
                    this.ProductBrand(vsKey);
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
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
            // Before any search, ViewState holds nothing, so paging falls back to the unfiltered
            // condition.
            this.ProductBrand(this.ViewState[vsKey] == null ? vsKey : (String)this.ViewState[vsKey]);
        }
        #endregion

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Single quotes in the keyword are doubled, so O'Neil becomes '%O''Neil%' inside the
            // SQL literal.
            string where = vsKey;
            if (txKeyword.Text.Trim() != "")
            {
                where = where + "and name like '%" + txKeyword.Text.Trim().Replace("'", "''") + "%'";
            }
            // Saving the condition lets pager_PageChanged keep the same filter on later postbacks.
            ViewState[vsKey] = where;
            this.ProductBrand(where);
        }
    }
}
