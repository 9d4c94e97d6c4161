/*
 * Shows delivery modes in a paged GridView, filtered by an optional keyword, and deletes the rows
 * whose checkboxes are ticked. Every bind reloads the full list from the BLL. The keyword is then
 * applied as a DataView row filter on the DistributionName column, so searching, paging and
 * deleting all go through BindData. Grid colours come from Application entries keyed by the
 * session's style name.
 */
#region
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
#endregion

namespace VELTALIX.Shop.Web.Manage.DeliveryMode
{
    public class List : ManagePage
    {
        protected TextBox txtKeyword;
        protected Button btnSearch;
        protected GridView gridView;
        protected LinkButton LinkButton1;
        protected Button btnDelete;

        /// <summary>
        /// One BLL instance per page request, shared by BindData and the delete handler.
        /// </summary>
        BLL.DeliveryMode bll = new BLL.DeliveryMode();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Requires Session["Style"] and the matching Application entries to be set;
                // ToString on a missing entry throws.
                this.gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                this.gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());

                // confirm returns false when the user cancels, which stops the postback, so the
                // delete handler never runs.
                btnDelete.Attributes.Add("onclick", "return confirm(\"你确认要删除吗？\")");
                // Binding only on first load keeps the checkbox states posted back; the event
                // handlers rebind themselves after they act.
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
                CheckPower("配送方式", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string idlist = GetSelIDlist();
            // An empty list means no row was ticked, so nothing is deleted and the grid is left as
            // is.
            if (idlist.Trim().Length == 0)
                return;
            bll.DeleteList(idlist);
            // Rebinding afterwards removes the deleted rows from the grid.
            BindData();
        }
        #region 
        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            if (txtKeyword.Text.Trim() != "")
            { }
            
            ds = bll.GetList(strWhere.ToString());
            // The filter acts on the loaded table's DefaultView, so the grid's paging counts only
            // the matching rows.
            if (this.txtKeyword.Text.Trim() != "")
            {
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("DistributionName", this.txtKeyword.Text.Trim());
            }
            this.gridView.DataSource = ds.Tables[0].DefaultView;
            this.gridView.DataBind();
        }
        #endregion
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The keyword box keeps its text across postbacks, so the same filter is applied to
            // the new page.
            this.gridView.PageIndex = e.NewPageIndex;
            this.BindData();
        }
        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {

            }
        }
        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Every row, header included, gets a white background before the data-row check.
            e.Row.Attributes.Add("style", "background:#FFF");

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Each data row's template is expected to contain a LinkButton with this ID; the
                // cast result is used without a null check.
                LinkButton Button = (LinkButton)e.Row.FindControl("LinkButton1");
                Button.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }

        /// <summary>
        /// Row i and DataKeys[i] refer to the same record. For example, if rows 0 and 2 are ticked
        /// with keys 5 and 9, the loop builds "5,9," and the trim below returns "5,9".
        /// </summary>
        private string GetSelIDlist()
        {
            string idlist = "";
            bool isselected = false;
            for (int i = 0; i < this.gridView.Rows.Count; i++)
            {
                CheckBox DeleteThis = (CheckBox)this.gridView.Rows[i].FindControl("DeleteThis");
                if (DeleteThis != null)
                {
                    if (DeleteThis.Checked == true)
                    {
                        isselected = true;
                        if (this.gridView.DataKeys[i].Value != null)
                        {
                            idlist += ((this.gridView.DataKeys[i].Value)).ToString() + ",";
                        }
                    }
                }
            }
            if (isselected)
            {
                // Cuts off the trailing comma left by the loop.
                idlist = idlist.Substring(0, idlist.LastIndexOf(","));
            }
            return idlist;
        }
    }
}
