/*
 * Lists SYS_Function_Cms records in a GridView with a keyword search on FuncName, paging and
 * multi-row delete. BindData fetches every row with an empty where clause and applies the keyword
 * as a RowFilter on the DataView, so each action changes state and rebinds. Delete checks the
 * permission, collects the checked rows' data keys into a comma-separated list for DeleteList, and
 * rebinds.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.SYS_Function_Cms 
{
	public partial class List : ManagePage
	{
		VELTALIX.Shop.BLL.SYS_Function_Cms bll = new VELTALIX.Shop.BLL.SYS_Function_Cms();
		
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				// The colours are read from Application entries named by the session's style plus
				// a suffix. The first load throws if Session["Style"] or either entry is missing.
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
				CheckPower("CMS功能", "删除");
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
				return;
			}
			string ids = GetSelIDlist();
			// If no row is checked the id string is empty, so the delete and rebind are skipped.
			if (ids.Trim().Length == 0) return;
			bll.DeleteList(ids);
			BindData();
		}
		
		//绑定数据
		public void BindData()
		{
				DataSet ds =new DataSet();
			StringBuilder strWhere = new StringBuilder();
			ds = bll.GetList(strWhere.ToString());
			if (txtKeyword.Text.Trim() != "")
			{
				// Filtering happens in memory on the full result, so the grid's pages count only
				// the rows that match the keyword.
				ds.Tables[0].DefaultView.RowFilter = LikeFilter("FuncName", txtKeyword.Text.Trim());
			}
			gridView.DataSource = ds.Tables[0].DefaultView;
			gridView.DataBind();
		}
		
				//分页
		protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			// The new index must be set before BindData so the grid renders that page.
			gridView.PageIndex = e.NewPageIndex;
			BindData();
		}
	   //行添加事件
		protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
		{
		}
		
		protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			e.Row.Attributes.Add("style", "background:#FFF");
		
			if(e.Row.RowType == DataControlRowType.DataRow)
			{
				LinkButton LinkButton1=(LinkButton)e.Row.FindControl("LinkButton1");
				// Each data row's LinkButton1 gets a client-side confirm, and returning false from
				// it stops the postback.
				LinkButton1.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
			}

		}
		
		protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
		{
		}
		
		//获取选中的ID列表
		private string GetSelIDlist()
		{
			string strIDlist = "";
			bool result = false;
			for (int i = 0; i < gridView.Rows.Count; i++)
			{
				//当复选框选中时
				CheckBox cb = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
				if (cb != null && cb.Checked)
				{
					result = true;
					if (gridView.DataKeys[i].Value != null)
					{
						strIDlist = strIDlist + gridView.DataKeys[i].Value.ToString() + ",";
					}
				}
			}
			if (result == true)
			{
				// If the checked rows have keys 4 and 9, the loop builds "4,9," and this cut
				// removes the last comma to give "4,9".
				strIDlist = strIDlist.Substring(0, strIDlist.LastIndexOf(","));
			}
			return strIDlist;
		}

		
	}
}
