using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL; 

namespace VELTALIX.Shop.Web.Manage.DeliveryMode
{
	public class delete : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				VELTALIX.Shop.BLL.DeliveryMode bll=new VELTALIX.Shop.BLL.DeliveryMode();
				if( Request.Params["id"] != null && Request.Params["id"].Trim()!="")
				{
					int ID=System.Convert.ToInt32(Request.Params["id"]);
					bll.Delete(ID);
					Response.Redirect("list.aspx");
				}				
			}
		}
	}
}
