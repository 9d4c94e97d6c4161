/*
 * Entry page of the management area that, on every request, checks the session for an AdminId and,
 * when none is there, opens login.aspx in the top window and ends the response.
 */
namespace VELTALIX.Shop.Web.Manage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AdminId"] == null)
            {
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
        }
    }
}
