/*
 * Shows one comment-form field definition read-only. On the first request, an id from the query
 * string or form is converted to an integer and the business layer loads that record. Its five
 * values are then copied into labels, with the two free-text ones HTML-encoded.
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
namespace VELTALIX.Shop.Web.Manage.CommentForm
{
    public partial class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblfiled;
        protected Label lbldatavalue;
        protected Label lbltype;
        protected Label lblisrequire;

        public string strid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Without a non-blank id nothing is loaded and the labels keep their markup
                // defaults; a non-numeric id makes Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int id = Convert.ToInt32(strid);
                    ShowInfo(id);
                }
            }
        }

        //显示数据..
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.CommentForm bll = new VELTALIX.Shop.BLL.CommentForm();
            Model.CommentForm model = bll.GetModel(id);
            lblid.Text = model.id.ToString();
            lblfiled.Text = HttpUtility.HtmlEncode(model.filed);
            lbldatavalue.Text = HttpUtility.HtmlEncode(model.datavalue);
            lbltype.Text = model.type.ToString();
            lblisrequire.Text = model.isrequire.ToString();

        }

    }
}
