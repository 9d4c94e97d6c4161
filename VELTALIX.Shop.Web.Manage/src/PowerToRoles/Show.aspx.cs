/*
 * Displays one role-permission link read-only. On first load, a non-blank id request parameter is
 * converted to a long, and the record's ID, role ID, permission ID and resource ID go into four
 * labels as text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL; 
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
	public class Show : System.Web.UI.Page
	{
    /// <summary>
    /// Keeps the raw id text; it stays empty when no id is supplied.
    /// </summary>
    public string strid = "";
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!Page.IsPostBack)
			{
			if( Request.Params["id"] != null && Request.Params["id"].Trim()!="")
					{
  							strid = Request.Params["id"];
  							// The id is read as a 64-bit value to match ShowInfo's long parameter.
  							// A non-numeric value makes Convert.ToInt64 throw.
  							long ID=System.Convert.ToInt64(strid);
  							ShowInfo(ID);
  						}
  					}
  				}
  					
private void ShowInfo(long ID)
{
				VELTALIX.Shop.BLL.PowerToRoles bll=new VELTALIX.Shop.BLL.PowerToRoles();
				// The returned model is used directly, so every label comes from the same record.
				VELTALIX.Shop.Model.PowerToRoles model=bll.GetModel(ID);
				this.lblID.Text=model.ID.ToString();
				this.lblRolesID.Text=model.RolesID.ToString();
				this.lblPowerID.Text=model.PowerID.ToString();
				this.lblResourceId.Text=model.ResourceId.ToString();
						
						}
		
				protected System.Web.UI.WebControls.Label lblID;
				protected System.Web.UI.WebControls.Label lblRolesID;
				protected System.Web.UI.WebControls.Label lblPowerID;
				protected System.Web.UI.WebControls.Label lblResourceId;
				

	}
}
