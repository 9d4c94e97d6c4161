using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VELTALIX.Shop.BLL;
namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
    public partial class delete : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                VELTALIX.Shop.BLL.PowerToRoles powertoroles = new VELTALIX.Shop.BLL.PowerToRoles();
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    long RightID = Convert.ToInt64(Request.Params["id"]);
                    powertoroles.Delete(RightID);
                    Response.Redirect("list.aspx");
                }
            }
        }
    }
}
