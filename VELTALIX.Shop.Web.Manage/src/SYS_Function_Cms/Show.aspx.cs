/*
 * Shows one SYS_Function_Cms record, found by the id request value, in read-only labels on the
 * first load.
 */
using System;
using VELTALIX.Shop.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VELTALIX.Shop.Web.Manage.SYS_Function_Cms
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblCommID;
        protected Label lblFuncCode;
        protected Label lblFuncName;
        protected Label lblFuncURL;
        protected Label lblTemplateID;
        protected Label lblFuncStatus;
        protected Label lblFuncAD;
        protected Label lblFunOrder;
        protected Label lblCommMemo;
        protected Label lblCommFlag;
        protected Label lblCommVer;

        /// <summary>
        /// Holds the raw id text as received; it is set only when a non-blank id is present.
        /// </summary>
        public string strid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Request.Params looks in the query string, form, cookies and server variables, so
                // the id can arrive by any of them. A blank value shows nothing, and non-numeric
                // text makes Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    strid = Request.Params["id"];
                    int CommID = Convert.ToInt32(strid);
                    ShowInfo(CommID);
                }
            }
        }

        private void ShowInfo(int CommID)
        {
            VELTALIX.Shop.BLL.SYS_Function_Cms bll = new VELTALIX.Shop.BLL.SYS_Function_Cms();
            VELTALIX.Shop.Model.SYS_Function_Cms model = bll.GetModel(CommID);
            // Text fields are HTML-encoded before they go into labels, so any markup stored in
            // them appears as plain text. Numeric fields are only converted with ToString.
            lblCommID.Text = model.CommID.ToString();
            lblFuncCode.Text = HttpUtility.HtmlEncode(model.FuncCode);
            lblFuncName.Text = HttpUtility.HtmlEncode(model.FuncName);
            lblFuncURL.Text = HttpUtility.HtmlEncode(model.FuncURL);
            lblTemplateID.Text = model.TemplateID.ToString();
            lblFuncStatus.Text = model.FuncStatus.ToString();
            lblFuncAD.Text = model.FuncAD.ToString();
            lblFunOrder.Text = model.FunOrder.ToString();
            lblCommMemo.Text = HttpUtility.HtmlEncode(model.CommMemo);
            lblCommFlag.Text = model.CommFlag.ToString();
            lblCommVer.Text = HttpUtility.HtmlEncode(model.CommVer);
        }
    }
}
