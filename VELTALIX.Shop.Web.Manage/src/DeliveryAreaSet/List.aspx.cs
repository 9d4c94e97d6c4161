/*
 * Lists delivery-area fee settings in a GridView, filters them by area name and deletes the rows
 * whose checkboxes are ticked. The first request styles the grid from colours kept in application
 * state, under keys prefixed by the session's style name. It also adds a confirmation prompt to
 * the delete button and binds the data. Search, paging and deletion all rebind through BindData,
 * which loads every row and narrows the view in memory.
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
using System.Drawing;

using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
namespace VELTALIX.Shop.Web.Manage.DeliveryAreaSet
{
    public partial class List : ManagePage
    {
        protected TextBox txtKeyword;
        protected Button btnSearch;
        protected GridView gridView;
        protected LinkButton LinkButton1;
        protected Button btnDelete;

        VELTALIX.Shop.BLL.DeliveryAreaSet bll = new VELTALIX.Shop.BLL.DeliveryAreaSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Both colour lookups need Session["Style"] and the matching Application entries
                // to exist; each value is an HTML colour string turned into a Color.
                gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString()); ;
                gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString()); ;

                // The confirm dialog runs in the browser; answering no cancels the postback, so
                // btnDelete_Click never fires.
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
                CheckPower("配送地区费用", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string strDelList = GetSelIDlist();
            // With nothing ticked the list is empty and the method returns without calling the
            // business layer.
            if (strDelList.Trim().Length == 0)
                return;

            bll.DeleteList(strDelList);
            BindData();

        }
        public void BindData()
        {
            DataSet objDs = new DataSet();
            StringBuilder strSql = new StringBuilder();
            if (txtKeyword.Text.Trim() != "")
            {
            }
            // The builder is empty here, so GetList receives an empty condition and the keyword is
            // applied afterwards as a row filter on the DataView.
            objDs = bll.GetList(strSql.ToString());
            if (txtKeyword.Text.Trim() != "")
            {
                // LikeFilter builds the AreaName filter expression from the trimmed keyword, and
                // the grid then shows only the matching rows of the view.
                objDs.Tables[0].DefaultView.RowFilter = LikeFilter("AreaName", txtKeyword.Text.Trim());
            }
            gridView.DataSource = objDs.Tables[0].DefaultView;
            gridView.DataBind();
        }
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
            }
        }

        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == DataControlRowType.DataRow)
            { 


                // Each data row's LinkButton1 gets its own browser confirmation; the cast result
                // is used without a null check, so every row template has to contain that control.
                LinkButton deletebutton=(LinkButton)e.Row.FindControl("LinkButton1");

                    deletebutton.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }





        /// <summary>
        /// Collects the DataKeys value of each ticked row into a comma list and then cuts the
        /// trailing comma: ticks on rows keyed 3 and 8 give "3,8".
        /// </summary>
        private string GetSelIDlist()
        {
            string strDelList = "";
            bool isCheck = false; ;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)(gridView.Rows[i].FindControl("DeleteThis"));
                if (chk != null)
                {
                    if (chk.Checked == true)
                    {
                        isCheck = true;
                        if (gridView.DataKeys[i].Value != null)
                        {
                            strDelList += gridView.DataKeys[i].Value.ToString() + ",";
                        }
                    }
                }
            }
            if (isCheck == true)
            {
                strDelList = strDelList.Substring(0, strDelList.LastIndexOf(","));
            }
            return strDelList;
        }
    }
}
