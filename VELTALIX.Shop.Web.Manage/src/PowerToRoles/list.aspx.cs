/*
 * Shows role-permission assignments in a paged grid with checkbox deletion. Page_Load styles the
 * grid and binds it once. Search, paging and deletion each rebind through BindData, which loads
 * every assignment and binds the whole DataSet. GetSelIDlist turns the ticked rows' keys into a
 * comma-separated list for DeleteList, which runs only after the delete permission check passes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
    public partial class List : ManagePage
    {
        /// <summary>
        /// Business object created per page instance and reused by binding and deletion.
        /// </summary>
        VELTALIX.Shop.BLL.PowerToRoles bll = new VELTALIX.Shop.BLL.PowerToRoles();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Styling, the confirm prompt and the first binding happen only on the initial
            // request; postbacks rebind from their own handlers.
            if (!Page.IsPostBack)
            {
                //绑定透明色
                this.gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                this.gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());

                //设置Button提示
                this.btnDelete.Attributes.Add("onclick", "return confirm(\"你确认要删除吗？\")");

                BindData();
            }
        }
        //查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.BindData();
        }
        //删除
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Denial arrives as an exception, and its message is shown without leaving the
                // page.
                CheckPower("角色权限", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string idlist = GetSelIDlist();
            // An empty key list means nothing was ticked, so DeleteList is not called.
            if (idlist.Trim().Length == 0)
                return;
            bll.DeleteList(idlist);
            BindData();
        }
        //绑定数据
        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder strTemp = new StringBuilder();
            ds = bll.GetList(strTemp.ToString());
            // Binding the DataSet itself makes the grid use its first table, with no view filter
            // applied.
            this.gridView.DataSource = ds;
            this.gridView.DataBind();
        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Without a data source control, the new page index appears only after setting
            // PageIndex and rebinding.
            this.gridView.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
        }

        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            e.Row.Attributes.Add("style", "background:#FFF");
            // Header and footer rows carry no LinkButton1, so only data rows get the confirm
            // prompt.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton btndel = (LinkButton)e.Row.FindControl("LinkButton1");
                btndel.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }

        #region//取得打勾的值
        /// <summary>
        /// 取得打勾的值
        /// </summary>
        /// <returns></returns>
        private string GetSelIDlist()
        {
            string strIDlist = "";
            bool istrue = false;
            // Row i of the visible page maps to DataKeys[i], so only ticks on the current page are
            // collected.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox ckb = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if ((ckb != null) && (ckb.Checked))
                {
                    istrue = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        strIDlist += gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            // Removes the trailing comma, so "4,9," becomes "4,9".
            if (istrue) { strIDlist = strIDlist.Substring(0, strIDlist.LastIndexOf(",")); }
            return strIDlist;
        }
        #endregion
    }
}
