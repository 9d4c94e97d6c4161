/*
 * Order confirmation page. On the first GET it shows the cart HTML and copies the total kept in
 * session into a hidden field. It also shows the address HTML for the current user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.DBUtility;
using VELTALIX.Shop.Model;
using System.Security.Cryptography;
using Web.Shop.Data;
using VELTALIX.Shop.Common;


namespace Web.Shop
{
    public partial class orderAdd : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                LiteralOrderList.Text = Web.Shop.Data.Order.GetShopList();
                try
                {
                    // Without allTotal in session ToString throws and the request goes to the
                    // error page; Server.Transfer ends this page, so the address lookup is
                    // skipped.
                    txtEndPrice.Value = Session["allTotal"].ToString();
                }
                catch { Server.Transfer("/errors.aspx"); }

                string UserID = Utils.GetUserIdentity();
                LiteralAddress.Text = Web.Shop.Data.Order.GetUserAddress(UserID);
            }
        }
    }
}
