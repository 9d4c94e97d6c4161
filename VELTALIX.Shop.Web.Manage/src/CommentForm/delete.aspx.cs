/*
 * On the first GET with a non-blank id, deletes that comment form entry once the referrer and
 * delete permission checks pass, then returns to list.aspx. A failed check shows its message and
 * redirects without deleting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.CommentForm
{
	public partial class delete : ManagePage
	{
		#region Method - Page_Load

		/// <summary>
		/// Page_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{

				VELTALIX.Shop.BLL.CommentForm bll = new VELTALIX.Shop.BLL.CommentForm();
				// Without a non-blank id the page does nothing.
				if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
				{
					try
					{
						CheckReferrer();
						CheckPower("评论表单", "删除");
					}
					catch (Exception ex)
					{
						MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
						return;
					}
					int ST_ID = Convert.ToInt32(Request.Params["id"]);
					bll.Delete(ST_ID);
					Response.Redirect("list.aspx");
				}
			}
		}

		#endregion
	}
}
