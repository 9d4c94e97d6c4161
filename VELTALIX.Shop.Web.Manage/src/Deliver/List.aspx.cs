/*
 * Lists delivery companies in a grid, filters them by name and deletes checked rows in one batch.
 * Each bind fetches the list through BLL.Deliver and narrows it in memory with a row filter on the
 * name column, so search, paging and deletion all end by calling BindData again. Deleting needs
 * the 配送公司/删除 right from ManagePage.CheckPower. The ids to delete come from each row's DeleteThis
 * checkbox and the grid's DataKeys.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;
 
namespace VELTALIX.Shop.Web.Manage.Deliver
{
    public class List : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txtKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.GridView gridView;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.Button btnDelete;
        private BLL.Deliver bll = new BLL.Deliver();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Grid colours come from application-wide settings whose keys are the current
                // Session["Style"] value followed by a fixed suffix, so Session["Style"] must be
                // set before this page loads; this runs only on the first request, not on
                // postbacks.
                gridView.BorderColor = ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                gridView.HeaderStyle.BackColor = ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());
                btnDelete.Attributes.Add("onclick", "return confirm(\"你确认要删除吗？\")");
                BindData();
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckPower reports a missing right by throwing; its message is shown and the
                // click ends before anything is deleted.
                CheckPower("配送公司", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string strId = GetSelIDlist();
            // With nothing checked the id list is empty, so neither the delete call nor the rebind
            // happens.
            if (strId.Trim().Length == 0) return;
            bll.DeleteList(strId);
            BindData();
        }
        #region 数据列表
        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder strTemp = new StringBuilder();
            if (txtKeyword.Text.Trim() != "")
            {
            }
            // strTemp stays empty, so GetList receives an empty condition; the keyword is applied
            // afterwards as a RowFilter built by LikeFilter on the name column.
            ds = bll.GetList(strTemp.ToString());
            if (txtKeyword.Text.Trim() != "")
            {
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("name", txtKeyword.Text.Trim());
            }
            gridView.DataSource = ds.Tables[0].DefaultView;
            gridView.DataBind();
        }

        #endregion
        #region gridView事件
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding, because the grid pages over the
            // freshly fetched DataView.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }
        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            { }
        }
        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Applied to every row type, header included, before the data-row check.
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton LinkButton1 = (LinkButton)e.Row.FindControl("LinkButton1");
                // Each data row's LinkButton1 gets a browser confirm, so cancelling the dialog
                // stops the postback.
                LinkButton1.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        #endregion
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
       
        {
        }
        #region 获取选择的ID字符串
        /// <summary>
        /// 获取选择的IDstirng
        /// </summary>
        /// <returns></returns>
        private string GetSelIDlist()
        {
            // Builds a comma-separated list of the DataKeys values of checked rows; for checked
            // rows with keys 3 and 8 the loop yields "3,8," and the trailing comma is cut to give
            // "3,8". Checked rows whose key is null add nothing.
            string strId = "";
            bool Select = false;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox DeleteThis = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (DeleteThis != null && DeleteThis.Checked)
                {
                    Select = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        strId += gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            // Select records that at least one box was checked; the trim runs only then, so an
            // unchecked grid returns the empty string unchanged.
            if (Select)
            {
                //处理字符串，去摔最后一个逗号“，”
                strId = strId.Substring(0, strId.LastIndexOf(","));
            }
            return strId;
        }
        #endregion
    }
}
