/*
 * Deletes one ProductTuanGou record by the request id, then returns to list.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductTuanGou
{
	public partial class delete : ManagePage
	{
		#region Method - Page_Load

		/// <summary>
		/// Page_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Referrer and permission checks run on every request, postbacks included, before the
			// delete; a failure redirects to the list with its message.
			try
			{
				CheckReferrer();
				CheckPower("商品团购", "删除");
			}
			catch (Exception ex)
			{
				MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
				return;
			}
			if (!Page.IsPostBack)
			{

				VELTALIX.Shop.BLL.ProductTuanGou bll = new VELTALIX.Shop.BLL.ProductTuanGou();
				if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
				{
                    int ST_ID = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(ST_ID);
					Response.Redirect("list.aspx");
				}
			}
		}

		#endregion
	}
}
