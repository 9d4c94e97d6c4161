/*
 * Shows one comment record read-only. On the first request a non-blank id parameter is converted
 * to an int, and ShowInfo copies each field of the CommentInfo model into its label. Free-text
 * fields go through HtmlEncode so any markup in them is displayed as text; numbers and times use
 * ToString.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Web.Manage.CommentInfo 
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
                    int id = Convert.ToInt32(strid);
                    ShowInfo(id);  
                }
			}

		}
		
	private void ShowInfo(int id)
	{
		VELTALIX.Shop.BLL.CommentInfo bll=new VELTALIX.Shop.BLL.CommentInfo();
		VELTALIX.Shop.Model.CommentInfo model=bll.GetModel(id);
		this.lblid.Text=model.id.ToString();
		this.lbltype.Text=model.type.ToString();
		this.lblusername.Text=HttpUtility.HtmlEncode(model.username);
		this.lbluid.Text=model.uid.ToString();
		this.lblisreguser.Text=model.isreguser.ToString();
		this.lblgrade.Text=model.grade.ToString();
		this.lbltitle.Text=HttpUtility.HtmlEncode(model.title);
		this.lbltag.Text=HttpUtility.HtmlEncode(model.tag);
		this.lblcontentlist.Text=HttpUtility.HtmlEncode(model.contentlist);
		this.lblcommenttime.Text=model.commenttime.ToString();
		this.lblcommentid.Text=model.commentid.ToString();
		this.lblagainstnum.Text=model.againstnum.ToString();
		this.lblsupportnum.Text=model.supportnum.ToString();
		this.lblflowernum.Text=model.flowernum.ToString();
	}


	}
}
