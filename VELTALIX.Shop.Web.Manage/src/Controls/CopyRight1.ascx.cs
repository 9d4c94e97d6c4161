/*
 * User control with no behaviour of its own: the load handler and InitializeComponent are empty,
 * and OnInit only calls InitializeComponent before the base initialisation.
 */
namespace VELTALIX.Shop.Web.Manage.Controls
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class CopyRight1 : System.Web.UI.UserControl
    {
        protected void Page_Load(Object sender, EventArgs e)
        {
        }
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {

        }
    }
}
