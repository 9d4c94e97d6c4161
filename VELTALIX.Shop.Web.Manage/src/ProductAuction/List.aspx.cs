/*
 * Lists auction products in a GridView and filters them by keyword in memory. BindData fetches all
 * rows with an empty condition and drops each row whose auctionname does not contain the trimmed
 * keyword, ignoring case. It then commits the changes and binds; search, paging and delete all go
 * through it. Deleting requires the permission check and then passes the comma-joined data keys of
 * the checked rows to DeleteList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using System.Drawing;

namespace VELTALIX.Shop.Web.Manage.ProductAuction
{
    public class List : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txtKeyword;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.GridView gridView;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.Button btnDelete;

        VELTALIX.Shop.BLL.ProductAuction bll = new VELTALIX.Shop.BLL.ProductAuction();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The colours come from application entries named by the session's Style prefix; a
                // missing session value or a missing entry throws here.
                gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());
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
                // On a failed permission check, the message is shown with a redirect to the list
                // and nothing is deleted.
                CheckPower("商品拍卖", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "List.aspx");
                return;
            }
            string Ids = GetSelIDlist();
            // With no row checked, DeleteList is not called and the grid is left as it was.
            if (Ids.Trim().Length == 0) return;
            bll.DeleteList(Ids);
            BindData();
        }
        public void BindData()
        {
            DataSet ds = new DataSet();
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            ds = bll.GetList(strWhere.ToString());
            // Select() returns an array snapshot of the rows, so marking rows deleted inside the
            // loop does not disturb the enumeration.
            foreach (DataRow row in ds.Tables[0].Select())
            {
                // An empty keyword matches at index 0, so every row is kept. The keyword "pen"
                // keeps both "Pen set" and "OpenBox", because it matches anywhere and ignores
                // case.
                if (row["auctionname"].ToString().IndexOf(txtKeyword.Text.Trim(), StringComparison.OrdinalIgnoreCase) < 0)
                {
                    row.Delete();
                }
            }
            // AcceptChanges removes the rows marked as deleted, so the grid and its paging only
            // see the rows that matched.
            ds.AcceptChanges();
            gridView.DataSource = ds;
            gridView.DataBind();
        }




        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is set before rebinding so the grid shows that page of the re-filtered
            // rows.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }


        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
        }


        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Every row, header included, gets a white background.
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The cast and the Attributes call assume each data row's template contains
                // LinkButton1.
                System.Web.UI.WebControls.LinkButton lbtnDel = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("LinkButton1");
                lbtnDel.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");

            }
        }


        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }

        /// <summary>
        /// Joins the data keys of the checked rows with commas. Example: keys 4 and 8 give "4,8,",
        /// then the trailing comma is removed to give "4,8"; with nothing checked the result is an
        /// empty string.
        /// </summary>
        private string GetSelIDlist()
        {
            string Ids = "";
            bool HasChecked = false;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                System.Web.UI.WebControls.CheckBox chkDel = ((System.Web.UI.WebControls.CheckBox)gridView.Rows[i].FindControl("DeleteThis"));
                if (chkDel != null && chkDel.Checked)
                {
                    HasChecked = true;
                    // A checked row whose key is null adds nothing to the list.
                    if (gridView.DataKeys[i].Value != null)
                    {
                        Ids = Ids + gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            if (HasChecked)
            {
                Ids = Ids.Substring(0, Ids.LastIndexOf(","));
            }
            return Ids;
        }
    }
}
