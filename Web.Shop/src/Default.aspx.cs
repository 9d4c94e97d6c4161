/*
 * Fills the home page title and the two meta strings from the site configuration row with the
 * highest id. This happens once, on the first GET; the rest of the page comes from user controls.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;

namespace Web.Shop
{
    public partial class Default : System.Web.UI.Page
    {
        public string metecontent = string.Empty;
        public string metekey = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageLoad();
            }
            
        }

        private void PageLoad()
        {
            VELTALIX.Shop.BLL.SiteConfig config = new VELTALIX.Shop.BLL.SiteConfig();
           // Only the newest configuration row is read. On postbacks PageLoad does not run, so
           // metecontent and metekey stay empty.
           int cid= config.GetMaxId();
           VELTALIX.Shop.Model.SiteConfig siteModel= config.GetModel(cid);
           LiteralTitle.Text = siteModel.SiteTitle;
           metecontent = siteModel.MeteInfo;
           metekey = siteModel.MeteKey;
        }

    }

   
}
