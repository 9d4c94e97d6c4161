/*
 * A page whose Page_Load is empty. It only declares the form, the header control and the footer
 * control that its markup binds to, and runs no logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Web.Shop
{
    public class Bonus : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Web.Shop.UserControls.PageTop PageTop;
        protected Web.Shop.UserControls.PageFoot PageFoot;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
