/*
 * Lists article types in a grid that is filtered in memory by keyword, and deletes the rows whose
 * checkboxes are ticked. Page_Load styles the grid from per-style colours held in application
 * state and binds it on the first load. Search, paging and delete each call BindData again, so the
 * grid always shows the current keyword and data. Deletion first passes the permission check, then
 * GetSelIDlist gathers the DataKeys of the checked rows into a comma-separated list for the
 * business layer.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ArticleType
{
    public class List : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txtKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.GridView gridView;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.Button btnDelete;

        /// <summary>
        /// One business-layer instance per request, shared by BindData and the delete handler.
        /// </summary>
        VELTALIX.Shop.BLL.ArticleType bll = new VELTALIX.Shop.BLL.ArticleType();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Colours come from Application state under a key made of the session's Style
                // value plus a suffix; for example, Style "blue" reads
                // "bluextable_bordercolorlight". The stored string is parsed as an HTML colour.
                gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());
                // When the user cancels, the client-side confirm returns false, which stops the
                // postback so btnDelete_Click never runs.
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
                CheckPower("文章类型", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            // An empty list means no checkbox was ticked, so no delete call is made.
            string strID = GetSelIDlist();
            if (strID.Trim().Length > 0)
            {
                bll.DeleteList(strID);
                BindData();
            }
        }

        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();

            if (this.txtKeyword.Text.Trim() != "")
            {
            }
            // strWhere stays empty here, so the query is not narrowed and the keyword is applied
            // afterwards on the DataView.
            ds = bll.GetList(strWhere.ToString());
            if (this.txtKeyword.Text.Trim() != "")
            {
                // The DefaultView is filtered rather than the query, so all rows are fetched and
                // the grid keeps those whose TypeName matches the expression LikeFilter builds
                // from the keyword.
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("TypeName", this.txtKeyword.Text.Trim());
            }
            this.gridView.DataSource = ds.Tables[0].DefaultView;
            this.gridView.DataBind();
        }

        protected void gridView_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // The new index has to be set before rebinding, otherwise the grid redraws the old
            // page.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void gridView_OnRowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)
            {
            }
        }

        protected void gridView_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // This style is added to every row type, headers included, not only to data rows.
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // Each data row's own delete link gets a confirm prompt like the bulk delete
                // button's.
                System.Web.UI.WebControls.LinkButton lkbtn_DeleteThis = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("LinkButton1");
                lkbtn_DeleteThis.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
        }

        /// <summary>   
        /// 获取选中记录的ID列表   
        /// </summary>   
        /// <returns></returns>   
        private string GetSelIDlist()
        {
            string strID = "";
            bool hasChecked = false;

            // Rows and DataKeys share one index, so the checkbox in row i maps to key i, and only
            // on the page currently shown.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                System.Web.UI.WebControls.CheckBox cb_DeleteThis = (System.Web.UI.WebControls.CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (cb_DeleteThis != null && cb_DeleteThis.Checked == true)
                {
                    hasChecked = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        strID = strID + gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            if (hasChecked)
            {
                // Drops the trailing comma: checked keys 3 and 7 build "3,7," and return "3,7".
                strID = strID.Substring(0, strID.LastIndexOf(","));
            }
            return strID;
        }
    }
}
