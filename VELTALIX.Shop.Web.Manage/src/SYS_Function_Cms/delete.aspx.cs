/*
 * On a first request with a non-blank "id", the page checks the referrer and then the CMS delete
 * permission, and deletes that function record. If either check throws, it redirects to list.aspx
 * and deletes nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.SYS_Function_Cms
{
	public partial class delete : ManagePage
	{
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
            {
                VELTALIX.Shop.BLL.SYS_Function_Cms bll = new VELTALIX.Shop.BLL.SYS_Function_Cms();
               // A missing or blank id leaves the page doing nothing.
               if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
               {                 
                    try
                    {
                        // Both checks run before the ID is converted, so a refused request never
                        // reaches Delete.
                        CheckReferrer();
                        CheckPower("CMS功能", "删除");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                        return;
                    }
                    // Convert.ToInt32 throws on text that is not a whole number, and this call
                    // sits outside the try above.
                    int ID = Convert.ToInt32(Request.Params["id"]);
                    bll.Delete(ID);                    
               }               
            }
		}

	}
}
