/*
 * Merchant page whose load handler is empty; its content comes from markup and the shared header
 * and footer controls.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using Web.Shop.Data;

namespace Web.Shop
{
    public partial class shanghu : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
       }
    }
}
