/*
 * Read-only detail page for one delivery company. On the first request with an id parameter it
 * converts the id to an int, loads the record through BLL.Deliver and writes each field into its
 * own label; postbacks change nothing. name, description and boundprice pass through HtmlEncode,
 * the other fields through ToString. The page derives from Page rather than ManagePage and makes
 * no CheckPower call.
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

namespace VELTALIX.Shop.Web.Manage.Deliver
{
    public class Show : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.Label lblname;
        protected System.Web.UI.WebControls.Label lblinceptprice;
        protected System.Web.UI.WebControls.Label lblinceptweight;
        protected System.Web.UI.WebControls.Label lblarrivepay;
        protected System.Web.UI.WebControls.Label lbldescription;
        protected System.Web.UI.WebControls.Label lbladdpriceladder;
        protected System.Web.UI.WebControls.Label lbladdweightladder;
        protected System.Web.UI.WebControls.Label lblboundprice;
        protected System.Web.UI.WebControls.Label lblisspecial;
        protected System.Web.UI.WebControls.Label lblisused;
        protected System.Web.UI.WebControls.Label lblputoutid;
        protected System.Web.UI.WebControls.Label lblputouttyid;
        protected System.Web.UI.WebControls.Label lblsort;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Request.Params searches the query string, form, cookies and server variables; a
                // missing or blank id leaves every label at its markup value, while a non-numeric
                // id makes Convert.ToInt32 throw FormatException.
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
        private void ShowInfo(int id)
        {
            // A new BLL.Deliver is created on each call, and the fields are copied in one pass
            // with no branching, so every label is set on each successful load.
            BLL.Deliver bll = new BLL.Deliver();
            Model.Deliver model = bll.GetModel(id);
            lblid.Text = model.id.ToString();
            lblname.Text = HttpUtility.HtmlEncode(model.name);
            lblinceptprice.Text = model.inceptprice.ToString();
            lblinceptweight.Text = model.inceptweight.ToString();
            lblarrivepay.Text = model.arrivepay.ToString();
            lbldescription.Text = HttpUtility.HtmlEncode(model.description);
            lbladdpriceladder.Text = model.addpriceladder.ToString();
            lbladdweightladder.Text = model.addweightladder.ToString();
            lblboundprice.Text = HttpUtility.HtmlEncode(model.boundprice);
            lblisspecial.Text = model.isspecial.ToString();
            lblisused.Text = model.isused.ToString();
            lblputoutid.Text = model.putoutid.ToString();
            lblputouttyid.Text = model.putouttyid.ToString();
            lblsort.Text = model.sort.ToString();
        }

        /// <summary>
        /// Raw id text taken from the request; stays empty when no id was given.
        /// </summary>
        public string strid = "";
    }
}
