/*
 * Shows one comment reply read-only. On the first request a non-blank id parameter becomes rid,
 * and ShowInfo copies the CommentReply model into labels, HtmlEncoding the content text so any
 * markup in it shows literally.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Web.Manage.CommentReply 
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
                    int rid = Convert.ToInt32(strid);
                    ShowInfo(rid);  
                }
			}

		}
		
	private void ShowInfo(int rid)
	{
		VELTALIX.Shop.BLL.CommentReply bll=new VELTALIX.Shop.BLL.CommentReply();
		VELTALIX.Shop.Model.CommentReply model=bll.GetModel(rid);
		this.lblrid.Text=model.rid.ToString();
		this.lblcommentid.Text=model.commentid.ToString();
		this.lbluid.Text=model.uid.ToString();
		this.lblcontent.Text=HttpUtility.HtmlEncode(model.content);
		this.lblreplytime.Text=model.replytime.ToString();
	}


	}
}
