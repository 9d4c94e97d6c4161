/*
 * Shows one product property read-only. On the first load it takes id from the request, converts
 * it to an int and fills the labels from the model the business layer returns. Text fields are
 * HTML-encoded before they go into labels, and numeric fields are written with ToString.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;



namespace VELTALIX.Shop.Web.Manage.ProductProperty
{
    public class Show : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.Label lblcid;
        protected System.Web.UI.WebControls.Label lblfiled;
        protected System.Web.UI.WebControls.Label lbldatavalue;
        protected System.Web.UI.WebControls.Label lbltype;
        protected System.Web.UI.WebControls.Label lblisrequire;
        protected System.Web.UI.WebControls.Label lblsort;

        /// <summary>
        /// Holds the raw id from the request so the markup can read it. It stays empty when no id
        /// is given or on postback.
        /// </summary>
        public string strid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = (Request.Params["id"]);
                    // Convert.ToInt32 throws FormatException for a non-numeric id such as "abc".
                    int id = Convert.ToInt32(strid);
                    ShowInfo(id);
                }
            }
        }

        #region  ShowInfo
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.ProductProperty bll = new VELTALIX.Shop.BLL.ProductProperty();
            VELTALIX.Shop.Model.ProductProperty model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            // Encoding makes stored markup such as "<b>" appear as literal text instead of being
            // rendered.
            this.lblcid.Text = HttpUtility.HtmlEncode(model.cid);
            this.lblfiled.Text = HttpUtility.HtmlEncode(model.filed);
            this.lbldatavalue.Text = HttpUtility.HtmlEncode(model.datavalue);
            this.lbltype.Text = model.type.ToString();
            this.lblisrequire.Text = model.isrequire.ToString();
            this.lblsort.Text = model.sort.ToString();
        }
        #endregion
    }
}
