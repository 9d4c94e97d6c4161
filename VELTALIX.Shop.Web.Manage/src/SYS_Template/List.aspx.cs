/*
 * Lists page templates in a GridView, filters them by keyword against T_PageTypeCN, and deletes
 * the rows whose DeleteThis box is ticked. Each action rebinds through BindData, which reloads
 * every template and applies the keyword as a DataView row filter. Because of that, the grid's
 * paging works over the filtered view.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VELTALIX.Shop.Web.Manage.SYS_Template
{
    public class List : ManagePage
    {
        protected TextBox txtKeyword;
        protected Button btnSearch;
        protected GridView gridView;
        protected LinkButton LinkButton1;
        protected Button btnDelete;

        VELTALIX.Shop.BLL.SYS_Template bll = new VELTALIX.Shop.BLL.SYS_Template();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The colours come from Application values keyed by the session's Style prefix
                // plus a fixed name; a missing style or key makes ToString throw.
                gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(this.Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(this.Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());
                // When the browser's confirm returns false, the postback stops, so cancelling
                // skips btnDelete_Click.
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
                // Without the delete right, the message is shown and nothing is removed.
                CheckPower("页面模板", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string strid = GetSelIDlist();
            // If nothing is ticked, the list is empty and the method returns before DeleteList.
            if (strid.Trim().Length == 0)
                return;
            bll.DeleteList(strid);
            BindData();
        }

        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            if (txtKeyword.Text.Trim() != "")
            {
            }
            // All rows are fetched with an empty WHERE string; the keyword never reaches the query
            // and is used only in the RowFilter.
            ds = bll.GetList(strWhere.ToString());
            if (txtKeyword.Text.Trim() != "")
            {
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("T_PageTypeCN", txtKeyword.Text.Trim());
            }
            gridView.DataSource = ds.Tables[0].DefaultView;
            gridView.DataBind();
        }


        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index takes effect only once BindData rebinds the grid.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void gridView_OnRowCreated(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {

            }
        }

        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // This style is applied to every row, header and footer included, before the row type
            // is checked.
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lbu = (LinkButton)e.Row.FindControl("LinkButton1");
                // Each data row's own delete link gets a separate confirm prompt.
                lbu.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }

        private string GetSelIDlist()
        {
            string strid = "";
            bool Ischeck = false;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                // Row i and DataKeys[i] refer to the same grid row, so the key read belongs to the
                // ticked box.
                CheckBox chk = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (chk != null && chk.Checked)
                {
                    Ischeck = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        strid = strid + gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            // Each key is followed by a comma, so the last comma is cut off: keys 3 and 7 give
            // "3,7," and then "3,7".
            if (Ischeck)
            {
                //移去字符串中最后一个“，”。
                strid = strid.Substring(0, strid.LastIndexOf(","));
            }
            return strid;
        }
    }
}
