using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace VELTALIX.Shop.Web.Manage.CommentReply
{
	/// <summary>
	/// CommentReply
	/// </summary>
	public partial class delete : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
        	if (!Page.IsPostBack)
			{
				VELTALIX.Shop.BLL.CommentReply bll=new VELTALIX.Shop.BLL.CommentReply();
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
				{
					int Id = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(Id);
					Response.Redirect("list.aspx");
				}
			}
		}
	}
}
