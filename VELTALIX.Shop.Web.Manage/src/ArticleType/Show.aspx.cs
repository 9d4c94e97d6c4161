/*
 * Shows one article type read-only. On first load, a non-blank id request parameter is converted
 * to an int and the record's ID, HTML-encoded name and parent ID go into three labels.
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

namespace VELTALIX.Shop.Web.Manage.ArticleType
{
	public class Show : System.Web.UI.Page
	{
    /// <summary>
    /// Keeps the raw id text from the request; it stays empty when no id is given.
    /// </summary>
    public string strid = "";
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!Page.IsPostBack)
			{
			if( Request.Params["id"] != null && Request.Params["id"].Trim()!="")
					{
  							strid = Request.Params["id"];
  							// Convert.ToInt32 throws on a non-numeric id, because no handler is
  							// around this call.
  							int ID=System.Convert.ToInt32(strid);
  							ShowInfo(ID);
  						}
  					}
  				}
  					
private void ShowInfo(int ID)
{
				VELTALIX.Shop.BLL.ArticleType bll=new VELTALIX.Shop.BLL.ArticleType();
				VELTALIX.Shop.Model.ArticleType model=bll.GetModel(ID);
				this.lblID.Text=model.ID.ToString();
				// Only the name is HTML-encoded, since the two numeric fields cannot carry markup.
				this.lblTypeName.Text=HttpUtility.HtmlEncode(model.TypeName);
				this.lblParentID.Text=model.ParentID.ToString();
						
						}
		
				protected System.Web.UI.WebControls.Label lblID;
				protected System.Web.UI.WebControls.Label lblTypeName;
				protected System.Web.UI.WebControls.Label lblParentID;
				

	}
}
