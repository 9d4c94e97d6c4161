/*
 * Read-only detail page for one delivery-area setting. On the first request with an id parameter
 * it converts the id to an int, loads the record through BLL.DeliveryAreaSet and copies each field
 * into a matching label; postbacks change nothing. AreaName and AreaId are passed through
 * HtmlEncode, the other fields through ToString. The page derives from Page, not ManagePage, and
 * makes no permission check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
 
namespace VELTALIX.Shop.Web.Manage.DeliveryAreaSet
{
    public class Show : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblId; 
        protected System.Web.UI.WebControls.Label lblDeliveryMode; 
        protected System.Web.UI.WebControls.Label lblAreaName; 
        protected System.Web.UI.WebControls.Label lblAreaId; 
        protected System.Web.UI.WebControls.Label lblBasicFees; 
        protected System.Web.UI.WebControls.Label lblFreeAmount; 
        protected System.Web.UI.WebControls.Label lblCODPayFees; 
        protected System.Web.UI.WebControls.Label lblFeesCalculationWay; 
        protected System.Web.UI.WebControls.Label lblSingleProductFees; 
        protected System.Web.UI.WebControls.Label lblOverweight; 
        protected System.Web.UI.WebControls.Label lblPackagingCosts; 
        protected System.Web.UI.WebControls.Label lblputouttyid; 
        protected System.Web.UI.WebControls.Label lblputoutid; 
        protected System.Web.UI.WebControls.Label lblOverweight2; 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or blank id skips loading and leaves the labels at their markup
                // values; a value that is not an integer makes Convert.ToInt32 throw
                // FormatException.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int MyID = System.Convert.ToInt32(strid);
                    ShowInfo(MyID);
                }
            }
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowInfo(int Id)
        {
            // Each ShowInfo call builds its own BLL.DeliveryAreaSet, and the fields are copied in
            // one pass with no branching, so every label is set on each successful load.
            BLL.DeliveryAreaSet bll = new BLL.DeliveryAreaSet();
            Model.DeliveryAreaSet model = bll.GetModel(Id);
            lblId.Text = model.Id.ToString();
            lblDeliveryMode.Text = model.DeliveryMode.ToString();
            lblAreaName.Text = HttpUtility.HtmlEncode(model.AreaName);
            lblAreaId.Text = HttpUtility.HtmlEncode(model.AreaId);
            lblBasicFees.Text = model.BasicFees.ToString();
            lblFreeAmount.Text = model.FreeAmount.ToString();
            lblCODPayFees.Text = model.CODPayFees.ToString();
            lblFeesCalculationWay.Text = model.FeesCalculationWay.ToString();
            lblSingleProductFees.Text = model.SingleProductFees.ToString();
            lblOverweight.Text = model.Overweight.ToString();
            lblPackagingCosts.Text = model.PackagingCosts.ToString();
            lblputouttyid.Text = model.putouttyid.ToString();
            lblputoutid.Text = model.putoutid.ToString();
            lblOverweight2.Text = model.Overweight2.ToString();
        }

        /// <summary>
        /// Raw id text taken from the request; stays empty when none was given.
        /// </summary>
        public string strid = "";
    }
}
