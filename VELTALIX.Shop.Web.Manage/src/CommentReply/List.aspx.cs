/*
 * Lists comment replies in a GridView whose border and header colours come from Application
 * settings chosen by the session's style name. BindData fetches the rows and then narrows them in
 * memory with a keyword RowFilter on the table's default view. Search, paging and deletion all end
 * by calling BindData again. Deletion first checks the delete permission, then gathers the checked
 * rows' data keys into a comma-separated list for DeleteList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Drawing;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.CommentReply
{
    public partial class List : ManagePage
    {
        /// <summary>
        /// Business object used for both listing and bulk deletion; it is created fresh with each
        /// page instance.
        /// </summary>
        private VELTALIX.Shop.BLL.CommentReply bll = new VELTALIX.Shop.BLL.CommentReply();
      
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!this.Page.IsPostBack)
            {
                // The Application key is the session style name plus a fixed suffix, so style
                // "blue" reads "bluextable_bordercolorlight"; a missing Session["Style"] makes
                // ToString throw.
                gridView.BorderColor = ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                gridView.HeaderStyle.BackColor = ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());
                // The browser confirm returns false on cancel, which stops the postback, so
                // btnDelete_Click never runs.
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
            // CheckPower signals a missing permission by throwing; its message is shown and the
            // handler returns before anything is deleted.
            try
            {
                CheckPower("评论回复", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string idlist = GetSelIDlist();
            // No checked rows gives an empty list, and DeleteList is then skipped.
            if (idlist.Trim().Length == 0)
                return;
            bll.DeleteList(idlist);
            // Rebinding reloads the grid so the deleted rows disappear and the remaining selection
            // state is reset.
            BindData();
        }

        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder where = new StringBuilder();
            if (txtKeyword.Text.Trim() != "")
            {            
            }
            // Keyword filtering is not part of the query; the full result comes back and is
            // narrowed afterwards on the client-side view.
            ds = bll.GetList(where.ToString());
            if (txtKeyword.Text.Trim() != "")
            {
                // The filter applies to the "content" column of the default view, so paging counts
                // only the rows that pass it.
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("content", txtKeyword.Text.Trim());
            }
            gridView.DataSource = ds.Tables[0].DefaultView;
            gridView.DataBind();

        }
    




        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid keeps no data between postbacks, so the new page index only takes effect
            // after BindData supplies the source again.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }
        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {            
            if (e.Row.RowType == DataControlRowType.Header)
            {
            }              
        }

        /// <summary>
        /// 将每一行绑定到数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Every row type, including the header, gets a white inline background.
            e.Row.Attributes.Add("style", "background:#FFF");         
            if (e.Row.RowType == DataControlRowType.DataRow)
            {


                // The cast assumes each data row template holds a LinkButton with this ID; a
                // missing control makes the Attributes call throw.
                LinkButton linkDelete = (LinkButton)e.Row.FindControl("LinkButton1");
                linkDelete.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {  
        }




        /// <summary>
        /// 获取选中项ID列表
        /// </summary>
        private string GetSelIDlist()
        {
            // Walks the grid rows in order; DataKeys[i] belongs to Rows[i], so row i's checkbox
            // selects key i. For example, checked rows with keys 7 and 12 build "7,12," and the
            // trailing comma is cut to give "7,12".
            string idlist = "";
            bool ischeck = false;
            //循环GridView的每一行
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (cb != null && cb.Checked)
                {
                    ischeck = true;
                    // Rows whose data key is null are skipped even when they are checked.
                    if (gridView.DataKeys[i].Value != null)
                    {
                        idlist = idlist + gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            if (ischeck)
            {
                // Drops everything from the last comma on, which removes the trailing separator.
                idlist = idlist.Substring(0, idlist.LastIndexOf(","));
            }
            return idlist;
        }


    }
}
