/*
 * Shows one SYS_Template record read-only. On the first request a non-blank id parameter becomes
 * T_ID, and ShowInfo fills one label per field of the model from the SYS_Template business object.
 * Text fields, T_Body among them, are HtmlEncoded so stored markup appears as source text instead
 * of rendering.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Web.Manage.SYS_Template 
{
	public partial class Show : System.Web.UI.Page
	{
		/// <summary>
		/// Holds the raw id parameter; it is public so the page markup can read it.
		/// </summary>
		public string strid="";
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
            {               
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    // A non-numeric id makes Convert.ToInt32 throw, and nothing here catches it.
                    int T_ID = Convert.ToInt32(strid);
                    ShowInfo(T_ID);  
                }
			}

		}
		
	private void ShowInfo(int T_ID)
	{
		VELTALIX.Shop.BLL.SYS_Template bll=new VELTALIX.Shop.BLL.SYS_Template();
		VELTALIX.Shop.Model.SYS_Template model=bll.GetModel(T_ID);
		this.lblT_ID.Text=model.T_ID.ToString();
		this.lblT_PageType.Text=model.T_PageType.ToString();
		this.lblT_PageTypeCN.Text=HttpUtility.HtmlEncode(model.T_PageTypeCN);
		this.lblT_Note.Text=HttpUtility.HtmlEncode(model.T_Note);
		this.lblT_PageNo.Text=model.T_PageNo.ToString();
		this.lblT_Body.Text=HttpUtility.HtmlEncode(model.T_Body);
		this.lblCommMemo.Text=HttpUtility.HtmlEncode(model.CommMemo);
		this.lblCommFlag.Text=model.CommFlag.ToString();
		this.lblCommVet.Text=HttpUtility.HtmlEncode(model.CommVet);
	}


	}
}
