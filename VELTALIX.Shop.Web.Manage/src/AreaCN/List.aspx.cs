/*
 * Lists region records in a GridView, filtered in memory by a city keyword, and deletes the rows
 * whose DeleteThis checkbox is ticked. Every action ends in BindData, which fetches all rows again
 * from BLL.AreaCN because the grid keeps no data source between postbacks. The delete button first
 * checks the 地区管理/删除 permission, then passes a comma-separated key list from GetSelIDlist to
 * DeleteList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VELTALIX.Shop.BLL;
using System.Text;
using System.Drawing;
using System.Data.OleDb;
using VELTALIX.Shop.Common;


namespace VELTALIX.Shop.Web.Manage.AreaCN
{
    /// <summary>
    /// 区域管理（省份，城市）
    /// </summary>
    public partial class List : ManagePage
    {
        /// <summary>
        /// One business object per page instance, shared by BindData and the delete handler.
        /// </summary>
        VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Colours come from Application entries whose key is the session's Style value
                // plus a suffix. Session["Style"] and the matching entry must both exist, since
                // ToString is called on each.
                gridView.BorderColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_bordercolorlight"].ToString());
                gridView.HeaderStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(Application[Session["Style"].ToString() + "xtable_titlebgcolor"].ToString());

                //添加删除确认
                btnDelete.Attributes.Add("onclick", "return confirm(\"你确认要删除吗？\")");
                BindData();
            }
        }

        /// <summary>
        /// 按条件查询 
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();

        }

             /// <summary>
        /// “删除”操作
        /// </summary>
        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                CheckPower("地区管理", "删除");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            // An empty list means no box was ticked, and the handler returns without calling
            // DeleteList or rebinding.
            string strIDlist = GetSelIDlist();
            if (strIDlist.Trim().Length == 0)
                return;
            bll.DeleteList(strIDlist);
            BindData();
        }


        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            DataSet ds = new DataSet();
            //查询
            StringBuilder strSql = new StringBuilder();
            // The StringBuilder is never appended to, so GetList receives an empty condition and
            // the keyword is applied afterwards on the DataView.
            ds = bll.GetList(strSql.ToString());
            if (this.txtKeyword.Text.Trim() != "")
            {
                // Only the AreaCity column is matched, through LikeFilter; a blank keyword leaves
                // the view unfiltered.
                ds.Tables[0].DefaultView.RowFilter = LikeFilter("AreaCity", this.txtKeyword.Text.Trim());
            }
            this.gridView.DataSource = ds.Tables[0].DefaultView;
            this.gridView.DataBind();
        }
        #region 分页方法
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding, because the grid is filled from a
            // fresh query each time.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }


        /// <summary>
        /// 自定义分页列表头部-外观
        /// </summary>
        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// 自定义分页列表内容-外观
        /// </summary>
        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            e.Row.Attributes.Add("style", "background:#FFF");

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Every data row must contain a LinkButton1; otherwise lb is null and adding the
                // attribute throws.
                LinkButton lb = (LinkButton)e.Row.FindControl("LinkButton1");
                lb.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        #endregion

        /// <summary>
        /// 删除本行
        /// </summary>
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }


        /// <summary>
        /// 获得选中项的ID列表，用于判断是否有选中项
        /// gridView必须有DataKeyNames属性 
        /// </summary>
        private string GetSelIDlist()
        {
            string strIDlist = "";
            bool SelectedFlag = false;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                // Rows are matched to keys by position: row i of the grid uses DataKeys[i], so the
                // grid needs DataKeyNames set.
                CheckBox cb = (CheckBox)(gridView.Rows[i].FindControl("DeleteThis"));
                if ((cb != null) && (cb.Checked))
                {
                    SelectedFlag = true;
                    if (gridView.DataKeys[i].Value != null)
                        strIDlist += gridView.DataKeys[i].Value.ToString() + ",";
                }
            }
            if (SelectedFlag)
                strIDlist = strIDlist.Substring(0, strIDlist.LastIndexOf(","));
            return strIDlist;
        }

    }
}
