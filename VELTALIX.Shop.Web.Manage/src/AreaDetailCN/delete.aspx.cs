/*
 * On the first, non-postback request, Page_Load only constructs an AreaDetailCN business object
 * and takes no further action with it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace VELTALIX.Shop.Web.Manage.AreaDetailCN
{
	public partial class delete : System.Web.UI.Page
	{

		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!this.Page.IsPostBack)
            {
               VELTALIX.Shop.BLL.AreaDetailCN bll = new VELTALIX.Shop.BLL.AreaDetailCN();
            }
		}

	}
}
