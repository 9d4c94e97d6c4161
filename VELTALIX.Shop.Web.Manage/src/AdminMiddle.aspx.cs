/*
 * Code-behind for the middle pane of the admin frame; it declares the head and form controls, and
 * its Page_Load does nothing, so the page renders only its markup.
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
    public class AdminMiddle : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
