/*
 * Deletes one area record on the first request that carries a non-blank id. It checks the referrer
 * and the delete permission, converts the id, calls the AreaCN business object's Delete and
 * redirects to list.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.AreaCN 
{
	public partial class delete : ManagePage
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
		   if (!this.Page.IsPostBack)
		   {
				VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();
			    if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
			    {
					try
					{
						CheckReferrer();
						CheckPower("地区管理", "删除");
					}
					catch (Exception ex)
					{
						// If either check throws, its message is shown and the browser goes to
						// list.aspx with nothing deleted.
						MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
						return;
					}
					int AreaID = System.Convert.ToInt32(Request.Params["id"]);
					bll.Delete(AreaID);
					Response.Redirect("list.aspx");
			    }
		   }
		}
		
	}
}
