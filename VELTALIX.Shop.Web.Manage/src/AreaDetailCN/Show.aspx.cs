/*
 * Displays one area-detail record read-only: on the first request the page asks the business layer
 * for a model and copies its four text fields into labels, HTML-encoding each so stored markup
 * shows as plain text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
namespace VELTALIX.Shop.Web.Manage.AreaDetailCN
{
	public partial class Show : System.Web.UI.Page
	{
		protected Label lblAreaCode;
		protected Label lblAreaName;
		protected Label lblParentCode;
		protected Label lblQuickCode;

		public string strid="";
		protected void Page_Load(object sender, EventArgs e)
		{
            if (!Page.IsPostBack)
            {
                ShowInfo();
            }
		}
		
		//显示数据..
		private void ShowInfo() 
		{
			VELTALIX.Shop.BLL.AreaDetailCN bll=new VELTALIX.Shop.BLL.AreaDetailCN();
		    // GetModel takes no key here, so which record appears is decided entirely inside the
		    // business layer.
		    Model.AreaDetailCN model=bll.GetModel();
			lblAreaCode.Text=HttpUtility.HtmlEncode(model.AreaCode);
			lblAreaName.Text=HttpUtility.HtmlEncode(model.AreaName);
			lblParentCode.Text=HttpUtility.HtmlEncode(model.ParentCode);
			lblQuickCode.Text=HttpUtility.HtmlEncode(model.QuickCode);

		}



    }
}
