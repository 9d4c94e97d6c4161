/*
 * Edits one page template record. On the first load the id from the query string is converted, and
 * ShowInfo copies the record into a label and text boxes, including the full template body. Saving
 * runs the permission check, validates every field and gathers all messages into one string. Only
 * when no check failed does it build a new model from the controls and pass it to Update. T_ID is
 * shown in a label and read back from it, so the form cannot change which record is written.
 * Success, a failed permission check and Cancel all return to list.aspx.
 */
using System;
using System.Web.UI;

namespace VELTALIX.Shop.Web.Manage.SYS_Template
{
    public class Modify : ManagePage
    {
        protected System.Web.UI.WebControls.Label lblT_ID;
        protected System.Web.UI.WebControls.TextBox txtT_PageType;
        protected System.Web.UI.WebControls.TextBox txtT_PageTypeCN;
        protected System.Web.UI.WebControls.TextBox txtT_Note;
        protected System.Web.UI.WebControls.TextBox txtT_PageNo;
        protected System.Web.UI.WebControls.TextBox txtT_Body;
        protected System.Web.UI.WebControls.TextBox txtCommMemo;
        protected System.Web.UI.WebControls.TextBox txtCommFlag;
        protected System.Web.UI.WebControls.TextBox txtCommVet;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
                {

                    int T_ID = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(T_ID);
                }
            }
        }

        #region Method
        /// <summary>
        /// Called only on the first load, so a postback keeps the edited text instead of reloading
        /// the stored record.
        /// </summary>
        private void ShowInfo(int T_ID)
        {
            VELTALIX.Shop.BLL.SYS_Template bll = new VELTALIX.Shop.BLL.SYS_Template();
            VELTALIX.Shop.Model.SYS_Template model = bll.GetModel(T_ID);
            this.lblT_ID.Text = model.T_ID.ToString();
            // Numeric fields are shown as text and parsed back with int.Parse on save. T_Body goes
            // into its text box unencoded, as raw template text.
            this.txtT_PageType.Text = model.T_PageType.ToString();
            this.txtT_PageTypeCN.Text = model.T_PageTypeCN;
            this.txtT_Note.Text = model.T_Note;
            this.txtT_PageNo.Text = model.T_PageNo.ToString();
            this.txtT_Body.Text = model.T_Body;
            this.txtCommMemo.Text = model.CommMemo;
            this.txtCommFlag.Text = model.CommFlag.ToString();
            this.txtCommVet.Text = model.CommVet;
        }
        #endregion

        #region 按钮事件
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If this throws, its message is shown with a redirect to the list before any
                // field is checked.
                CheckPower("页面模板", "修改");
            }
            catch (Exception ex)
            {
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strErr = "";

            // Problems are appended rather than returned one by one, so the user sees them all in
            // one message. Numeric fields must pass PageValidate.IsNumber before int.Parse below
            // is reached.
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtT_PageType.Text))
            {
                strErr += "T_PageType格式错误！\\n";
            }
            if (this.txtT_PageTypeCN.Text.Trim().Length == 0)
            {
                strErr += "T_PageTypeCN不能为空！\\n";
            }
            if (this.txtT_Note.Text.Trim().Length == 0)
            {
                strErr += "T_Note不能为空！\\n";
            }
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtT_PageNo.Text))
            {
                strErr += "T_PageNo格式错误！\\n";
            }
            if (this.txtT_Body.Text.Trim().Length == 0)
            {
                strErr += "T_Body不能为空！\\n";
            }
            if (this.txtCommMemo.Text.Trim().Length == 0)
            {
                strErr += "CommMemo不能为空！\\n";
            }
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtCommFlag.Text))
            {
                strErr += "CommFlag格式错误！\\n";
            }
            if (this.txtCommVet.Text.Trim().Length == 0)
            {
                strErr += "CommVet不能为空！\\n";
            }

            // Any collected error stops the save. The entered values stay in place to be
            // corrected.
            if (strErr != "")
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, strErr);
                return;
            }
            // The label's id decides which template Update overwrites.
            int T_ID = int.Parse(this.lblT_ID.Text);
            int T_PageType = int.Parse(this.txtT_PageType.Text);
            string T_PageTypeCN = this.txtT_PageTypeCN.Text;
            string T_Note = this.txtT_Note.Text;
            int T_PageNo = int.Parse(this.txtT_PageNo.Text);
            string T_Body = this.txtT_Body.Text;
            string CommMemo = this.txtCommMemo.Text;
            int CommFlag = int.Parse(this.txtCommFlag.Text);
            string CommVet = this.txtCommVet.Text;


            // Every field of the model is set from the form, so Update receives the whole record
            // as the form shows it.
            VELTALIX.Shop.Model.SYS_Template model = new VELTALIX.Shop.Model.SYS_Template();
            model.T_ID = T_ID;
            model.T_PageType = T_PageType;
            model.T_PageTypeCN = T_PageTypeCN;
            model.T_Note = T_Note;
            model.T_PageNo = T_PageNo;
            model.T_Body = T_Body;
            model.CommMemo = CommMemo;
            model.CommFlag = CommFlag;
            model.CommVet = CommVet;

            VELTALIX.Shop.BLL.SYS_Template bll = new VELTALIX.Shop.BLL.SYS_Template();
            bll.Update(model);
            VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }
        /// <summary>
        /// Returns to the list without saving and without a permission check.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
        #endregion
    }
}
