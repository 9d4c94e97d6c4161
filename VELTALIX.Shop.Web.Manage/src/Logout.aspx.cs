/*
 * Logs the administrator out by clearing the admin id and name from the session, then sends the
 * browser to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VELTALIX.Shop.Web.Manage
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["AdminID"] = null;
            Session["AdminName"] = null;
            Response.Redirect("login.aspx");
        }
    }
}
