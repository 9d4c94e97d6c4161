/*
 * Deletes one role-permission record named by the id request parameter on the first request, after
 * checking the referrer and the delete permission, then returns to the list.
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
namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
    public partial class delete : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                VELTALIX.Shop.BLL.PowerToRoles powertoroles = new VELTALIX.Shop.BLL.PowerToRoles();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    try
                    {
                        CheckReferrer();
                        CheckPower("角色权限", "删除");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                        return;
                    }
                    // Convert.ToInt64 throws for a non-numeric id; the redirect to list.aspx
                    // follows the delete whatever the business layer did.
                    long RightID = Convert.ToInt64(Request.Params["id"]);
                    powertoroles.Delete(RightID);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
