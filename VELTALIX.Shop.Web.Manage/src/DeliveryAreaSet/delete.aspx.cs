/*
 * On first load, deletes the delivery-area record named by the id request parameter after a
 * referrer check and a permission check, then returns to list.aspx. If a check throws, its message
 * is shown and the browser goes to the list without deleting anything.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL; 
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.DeliveryAreaSet
{
	public class delete : ManagePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				VELTALIX.Shop.BLL.DeliveryAreaSet bll=new VELTALIX.Shop.BLL.DeliveryAreaSet();
				if( Request.Params["id"] != null && Request.Params["id"].Trim()!="")
				{
					try
					{
						CheckReferrer();
						CheckPower("配送地区费用", "删除");
					}
					catch (Exception ex)
					{
						MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
						// Returning here keeps the delete below from running once a check has
						// failed.
						return;
					}
					// A non-numeric id throws in Convert.ToInt32, which is outside the try block.
					int ID=System.Convert.ToInt32(Request.Params["id"]);
					bll.Delete(ID);
					Response.Redirect("list.aspx");
				}				
			}
		}
	}
}
