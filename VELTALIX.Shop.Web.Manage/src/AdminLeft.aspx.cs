/*
 * Fills the left-hand menu of the admin frame with the links the signed-in admin may use under the
 * catalog given by the cid query value. Page_Load sends the whole window to the login page when no
 * AdminId is in session, and otherwise binds the menu.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;

namespace VELTALIX.Shop.Web.Manage
{
    public class AdminLeft : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater rptModLinks;

        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();   
       
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AdminId"] == null)
            {
                // The script opens login.aspx in the top frame, so the whole frameset is replaced,
                // not just this pane; Response.End stops the page there.
                Response.Write("<script>window.open('login.aspx','_top');</script>");
                Response.End();
            }
            BindModLinkCatalog();

        }
        private void BindModLinkCatalog()
        {
            string cid = Request.QueryString["cid"];
            int adminId = 0;
            // Without a cid nothing is bound and the menu stays empty; cid must be integer text,
            // or int.Parse throws.
            if (!string.IsNullOrEmpty(cid))
            {
                if (Session["AdminId"] != null)
                {
                    adminId = int.Parse(Session["AdminId"].ToString());
                }
                rptModLinks.DataSource = admin.GetRoleMenuList(adminId, int.Parse(cid));
                rptModLinks.DataBind();
            }
        }
    }
}
