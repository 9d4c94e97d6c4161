/*
 * On the first request only, reads the "id" request parameter, converts it to an integer and fills
 * read-only labels with the delivery mode record that the business layer returns for it. Text
 * fields are HTML-encoded before going into labels, while numbers and flags are shown through
 * ToString. Postbacks do not reload anything.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Web.Manage.DeliveryMode
{
    public class Show : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the raw id text from the request, and stays empty until a non-blank id arrives on
        /// a first load.
        /// </summary>
        public string strid = "";
        protected System.Web.UI.WebControls.Label lblId;
        protected System.Web.UI.WebControls.Label lblDistributionName;
        protected System.Web.UI.WebControls.Label lblDistributionDescription;
        protected System.Web.UI.WebControls.Label lblInsuredCosts;
        protected System.Web.UI.WebControls.Label lblIsCOD;
        protected System.Web.UI.WebControls.Label lblAuthor;
        protected System.Web.UI.WebControls.Label lblVersion;
        protected System.Web.UI.WebControls.Label lblIsInstallation;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or blank id leaves every label unset. A non-numeric id makes
                // Convert.ToInt32 throw a FormatException.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int Id = Convert.ToInt32(strid);
                    ShowInfo(Id);
                }
            }
        }

        private void ShowInfo(int Id)
        {
            VELTALIX.Shop.BLL.DeliveryMode bll = new VELTALIX.Shop.BLL.DeliveryMode();
            VELTALIX.Shop.Model.DeliveryMode model = bll.GetModel(Id);
            this.lblId.Text = model.Id.ToString();
            // Label renders its Text as raw HTML, so free-text fields are encoded. For example,
            // "<b>" would show as the literal characters rather than as bold markup.
            this.lblDistributionName.Text = HttpUtility.HtmlEncode(model.DistributionName);
            this.lblDistributionDescription.Text = HttpUtility.HtmlEncode(model.DistributionDescription);
            // Numeric and boolean values are written with ToString and no encoding, because their
            // text contains no markup characters.
            this.lblInsuredCosts.Text = model.InsuredCosts.ToString();
            this.lblIsCOD.Text = model.IsCOD.ToString();
            this.lblAuthor.Text = HttpUtility.HtmlEncode(model.Author);
            this.lblVersion.Text = HttpUtility.HtmlEncode(model.Version);
            this.lblIsInstallation.Text = model.IsInstallation.ToString();
            
        }


    }
}
