/*
 * Lists salesman records page by page with bulk delete. Page_Load checks the browse right and
 * binds the first page. BinUser turns the pager's current page into an inclusive row range, sets
 * the record count for the same filter and binds the repeater. Paging and deleting both rebind
 * with the always-true filter "1=1", so every record is listed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Wuqi.Webdiyer;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Salesman
{
    /// <summary>
    /// 业务员表管理-列表
    /// </summary>
    public class List : ManagePage
    {
        protected TextBox txKeyword;
        protected Button btnSearch;
        protected Repeater rptUsers;
        protected Button btnDeleteSelecteds;
        protected AspNetPager pager;

        VELTALIX.Shop.BLL.Salesman Salesman = new VELTALIX.Shop.BLL.Salesman();
        VELTALIX.Shop.Model.Salesman mSalesman = new VELTALIX.Shop.Model.Salesman();

        #region 主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("业务员管理", "浏览");
                if (!this.Page.IsPostBack)
                {
                    this.BinUser("1=1");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        #endregion 主页面加载

        /// <summary>
        /// 根据指定条件绑定数据列表
        /// </summary>
        private void BinUser(string where)
        {
	        // The filter is used unchanged; every caller in this class passes "1=1".
	        string strWhere=where;

            //排序
            string strOrder = "ID asc";

	        int minRow;
	        int maxRow;
	        
	        // Page 1 with PageSize 10 gives rows 1 to 10; page 4 gives rows 31 to 40.
	        minRow=(this.pager.CurrentPageIndex-1)*this.pager.PageSize+1;
	        maxRow=this.pager.CurrentPageIndex*this.pager.PageSize;
            
	        //记录数
	        this.pager.RecordCount = Salesman.GetRecordCount(strWhere);
	        this.rptUsers.DataSource = this.Salesman.GetListByPage(strWhere, strOrder, minRow, maxRow);
            this.rptUsers.DataBind();
        }
        protected void pager_PageChanged(object sender, EventArgs e)
        {
             this.BinUser("1=1");
        }
        protected void btnDeleteSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("业务员管理", "删除");
                // The list starts at 0 so it is never empty; each checked row adds ",id", read
                // from its Label1 control.
                string ids = "0";
                for (int i = 0; i < this.rptUsers.Items.Count; i++)
                {
                    CheckBox chkinfo = (CheckBox)this.rptUsers.Items[i].FindControl("chkSelected");
                    Label lblid = (Label)this.rptUsers.Items[i].FindControl("Label1");
                    // Rows lacking the chkSelected control are skipped.
                    if (chkinfo != null)
                    {
                        if (chkinfo.Checked)
                        {
                            ids = ids + "," + lblid.Text.Trim();
                        }
                    }
                }

                if (this.Salesman.DeleteList(ids))
                {

                    MessageBox.Show(this, "删除成功！");
                    // Rebinds the current page after a successful delete so the removed rows
                    // disappear.
                    this.BinUser("1=1");
                }
                else
                {
                    MessageBox.Show(this, "删除失败！");
                }
            }
            catch (Exception ex)
            {
                // A missing delete right or any other error sends the user to the admin main page
                // with the message.
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {

        }
    }
}
