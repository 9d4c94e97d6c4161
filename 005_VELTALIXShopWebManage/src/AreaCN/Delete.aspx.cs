using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Web.Manage.AreaCN 
{
	public partial class delete : System.Web.UI.Page
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
		   if (!this.Page.IsPostBack)
		   {
				VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();
			    if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
			    {
					int AreaID = System.Convert.ToInt32(Request.Params["id"]);
					bll.Delete(AreaID);
					Response.Redirect("list.aspx");
			    }
		   }
		}
		
	}
}
