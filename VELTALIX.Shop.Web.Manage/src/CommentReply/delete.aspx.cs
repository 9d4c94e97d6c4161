/*
 * Deletes one comment reply named by the request's id parameter, only on a non-postback request.
 * Referrer and permission checks come first, and afterwards it redirects to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.CommentReply
{
	/// <summary>
	/// CommentReply
	/// </summary>
	public partial class delete : ManagePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
        	if (!Page.IsPostBack)
			{
				VELTALIX.Shop.BLL.CommentReply bll=new VELTALIX.Shop.BLL.CommentReply();
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
				{
					try
					{
						// An exception from either check redirects to the list with its message
						// and returns before the delete.
						CheckReferrer();
						CheckPower("评论回复", "删除");
					}
					catch (Exception ex)
					{
						MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
						return;
					}
					// This conversion sits outside the try, so non-numeric text throws here.
					int Id = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(Id);
					Response.Redirect("list.aspx");
				}
			}
		}
	}
}
