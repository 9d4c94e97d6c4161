/*
 * Read-only detail view of one auction. On first load, the id from the request is parsed and
 * ShowInfo writes each field of the loaded record into a label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace VELTALIX.Shop.Web.Manage.ProductAuction
{
    public partial class Show : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    // strid keeps the raw id text as a public field, readable by the page after
                    // load.
                    strid = (Request.Params["id"]);
                    int id = Convert.ToInt32(strid);
                    ShowInfo(id);
                }
            }
        }

        #region  ShowInfo

        public string strid = "";

        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.ProductAuction bll = new VELTALIX.Shop.BLL.ProductAuction();
            VELTALIX.Shop.Model.ProductAuction model = bll.GetModel(id);
            lblid.Text = model.id.ToString();
            // Free-text fields are HTML-encoded because a Label renders its text without encoding.
            // Numeric and time fields are shown through ToString.
            lblauctionname.Text = HttpUtility.HtmlEncode(model.auctionname);
            lbldescription.Text = HttpUtility.HtmlEncode(model.description);
            lblproductid.Text = model.productid.ToString();
            lblproductname.Text = HttpUtility.HtmlEncode(model.productname);
            lblstarttime.Text = model.starttime.ToString();
            lblendtime.Text = model.endtime.ToString();
            lblprice.Text = model.price.ToString();
            lblpricerange.Text = model.pricerange.ToString();
            lbldeposit.Text = model.deposit.ToString();
            lblputoutid.Text = model.putoutid.ToString();
            lblputouttypeid.Text = model.putouttypeid.ToString();
        }

        #endregion
    }
}
