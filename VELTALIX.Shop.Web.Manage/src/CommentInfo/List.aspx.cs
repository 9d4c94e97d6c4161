/*
 * List page for product comments, with keyword search, paging and multi-row delete. On first load
 * it colours the grid from application-level style values chosen by the session's style name, then
 * binds. Search, page change and delete each rebind through BindData, which narrows rows in memory
 * through the table's default view rather than in the list query. Delete gathers the data keys of
 * checked rows into a comma-separated string for DeleteList.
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

namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
	/// <summary>
	/// CommentInfo
	/// </summary>
	public partial class List : ManagePage
	{
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                //颜色设置
                gridView.BorderColor = ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                // Each key joins the session style name with a suffix. For example, style "blue"
                // reads Application["bluextable_titlebgcolor"]. A missing session or application
                // entry makes ToString throw.
                gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());
                //单击事件
                btnDelete.Attributes.Add("onclick", "return confirm(\"你确认要删除吗？\")");

                BindData();
            }
        }


        VELTALIX.Shop.BLL.CommentInfo bll = new VELTALIX.Shop.BLL.CommentInfo();
        #region 事件处理

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission check runs first. A failure shows the message and returns before
                // any row is read or deleted.
                CheckPower("商品评论", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            //获得选中项
            string strIDlist = GetSelIDlist();
            // With nothing checked, the method returns without deleting or rebinding.
            if (strIDlist.Trim().Length == 0)
                return;
            //删除选中项
            bll.DeleteList(strIDlist);
            //重新绑定数据
            BindData(); 
        }
        #endregion

        #region 方法函数
        

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            DataSet ds = new DataSet();
            StringBuilder sb = new StringBuilder();
            if (txtKeyword.Text.Trim() != "")
            {
            }

            // The keyword is not applied to the query; it is applied afterwards to the returned
            // table.
            ds = bll.GetList(sb.ToString());
            if (txtKeyword.Text.Trim() != "")
            {
                // The RowFilter expression comes from LikeFilter for the title column, so only
                // matching rows stay visible.
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("title", txtKeyword.Text.Trim());
            }
            // The grid binds to DefaultView rather than the table so that the RowFilter above
            // takes effect.
            gridView.DataSource = ds.Tables[0].DefaultView;
            gridView.DataBind();
        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid keeps no data across postbacks, so it must be rebound after the page index
            // changes.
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
                //删除确认
                LinkButton linkButton = (LinkButton)e.Row.FindControl("LinkButton1");
                // Gives each row's delete link its own confirm prompt, like the bulk delete
                // button.
                linkButton.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }


        /// <summary>
        /// 获得选中项的ID列表
        /// </summary>
        /// <returns></returns>
        private string GetSelIDlist()
        {
            //获取ID列表
            string strIDlist = "";
            bool isleast = false;
            // A checked row whose data key is null sets isleast but adds nothing to the list.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)(gridView.Rows[i].FindControl("DeleteThis"));
                if (cb != null && cb.Checked == true)
                {
                    isleast = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        strIDlist += gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            if (isleast == true)
            {
                // Removes the trailing comma. For example, keys 3 and 7 build "3,7," and this
                // returns "3,7".
                strIDlist = strIDlist.Substring(0, strIDlist.LastIndexOf(","));
            }
            return strIDlist;
        }
        #endregion

    }
}
