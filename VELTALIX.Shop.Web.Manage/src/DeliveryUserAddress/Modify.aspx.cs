/*
 * Edit form for one delivery address record. The first GET loads the record by id into a label and
 * text boxes. Save checks the modify permission, then validates every field, gathering all
 * failures into one alert. It then parses the values into a new model, passes it to the business
 * layer's Update and redirects to the list. The record key travels between requests in lblID's
 * text, which the save postback reads back, so Save needs a first load that had an id. Cancel
 * simply returns to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.DeliveryUserAddress
{
    public class Modify : ManagePage
    {
        /// <summary>
        /// Carries the record key from the load to the save postback. If the page was opened
        /// without an id it stays empty, and int.Parse at save time throws.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtAreaCode;
        protected System.Web.UI.WebControls.TextBox txtAreaCodeInfo;
        protected System.Web.UI.WebControls.TextBox txtPhone;
        protected System.Web.UI.WebControls.TextBox txtMobile;
        protected System.Web.UI.WebControls.TextBox txtDefault;
        protected System.Web.UI.WebControls.TextBox txtCommMemo;
        protected System.Web.UI.WebControls.TextBox txtCommFlag;
        protected System.Web.UI.WebControls.TextBox txtCommVet;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or blank id leaves the form empty. A non-numeric id makes
                // Convert.ToInt32 throw a FormatException.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int ID = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(ID);
                }
            }
        }

        private void ShowInfo(int ID)
        {
            VELTALIX.Shop.BLL.DeliveryUserAddress bll = new VELTALIX.Shop.BLL.DeliveryUserAddress();
            VELTALIX.Shop.Model.DeliveryUserAddress model = bll.GetModel(ID);
            this.lblID.Text = model.ID.ToString();
            this.txtUserID.Text = model.UserID.ToString();
            this.txtUserName.Text = model.UserName;
            this.txtAreaCode.Text = model.AreaCode;
            this.txtAreaCodeInfo.Text = model.AreaCodeInfo;
            this.txtPhone.Text = model.Phone;
            this.txtMobile.Text = model.Mobile;
            // Default and CommFlag are numbers shown as text. They must still be digits on save,
            // or the IsNumber checks reject them.
            this.txtDefault.Text = model.Default.ToString();
            this.txtCommMemo.Text = model.CommMemo;
            this.txtCommFlag.Text = model.CommFlag.ToString();
            this.txtCommVet.Text = model.CommVet;

        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A refused permission arrives as an exception. Its message is shown, the user is
                // sent back to the list, and no field is read.
                CheckPower("收货地址", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Errors are appended rather than returned one at a time, so a form with three bad
            // fields yields one alert with three messages. Each message ends with the two
            // characters backslash and n, not a real newline.
            string strErr = "";
            // This check guards the int.Parse of UserID further down. The checks on Default and
            // CommFlag do the same for their parses.
            if (!PageValidate.IsNumber(txtUserID.Text))
            {
                strErr += "UserID格式错误！\\n";
            }
            if (this.txtUserName.Text.Trim().Length == 0)
            {
                strErr += "UserName不能为空！\\n";
            }
            if (this.txtAreaCode.Text.Trim().Length == 0)
            {
                strErr += "AreaCode不能为空！\\n";
            }
            if (this.txtAreaCodeInfo.Text.Trim().Length == 0)
            {
                strErr += "AreaCodeInfo不能为空！\\n";
            }
            if (this.txtPhone.Text.Trim().Length == 0)
            {
                strErr += "Phone不能为空！\\n";
            }
            if (this.txtMobile.Text.Trim().Length == 0)
            {
                strErr += "Mobile不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtDefault.Text))
            {
                strErr += "Default格式错误！\\n";
            }
            if (this.txtCommMemo.Text.Trim().Length == 0)
            {
                strErr += "CommMemo不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtCommFlag.Text))
            {
                strErr += "CommFlag格式错误！\\n";
            }
            if (this.txtCommVet.Text.Trim().Length == 0)
            {
                strErr += "CommVet不能为空！\\n";
            }

            // Any failure stops before a model is built, so nothing is written when even one field
            // is invalid.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            } int ID = int.Parse(this.lblID.Text);
            int UserID = int.Parse(this.txtUserID.Text);
            string UserName = this.txtUserName.Text;
            string AreaCode = this.txtAreaCode.Text;
            string AreaCodeInfo = this.txtAreaCodeInfo.Text;
            string Phone = this.txtPhone.Text;
            string Mobile = this.txtMobile.Text;
            int Default = int.Parse(this.txtDefault.Text);
            string CommMemo = this.txtCommMemo.Text;
            int CommFlag = int.Parse(this.txtCommFlag.Text);
            string CommVet = this.txtCommVet.Text;

            // A fresh model is filled from the form instead of the stored record being reloaded.
            // Model members not set here keep their defaults when passed to Update.
            VELTALIX.Shop.Model.DeliveryUserAddress model = new VELTALIX.Shop.Model.DeliveryUserAddress();
            model.ID = ID;
            model.UserID = UserID;
            model.UserName = UserName;
            model.AreaCode = AreaCode;
            model.AreaCodeInfo = AreaCodeInfo;
            model.Phone = Phone;
            model.Mobile = Mobile;
            model.Default = Default;
            model.CommMemo = CommMemo;
            model.CommFlag = CommFlag;
            model.CommVet = CommVet;
            VELTALIX.Shop.BLL.DeliveryUserAddress bll = new VELTALIX.Shop.BLL.DeliveryUserAddress();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }
        /// <summary>
        /// Leaves without saving and without a permission check.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
