/*
 * Edits one CMS function record. On the first load the id from the query string is converted, and
 * ShowInfo copies the record into two labels and several text boxes. On save the permission check
 * runs first. Then every field is validated and all messages are gathered into one string. A model
 * is built from the controls and passed to Update only when no check failed. CommID and FuncCode
 * are shown in labels and read back from them, so the form cannot change them. Success, a failed
 * permission check and Cancel all lead back to list.aspx.
 */
using System;
using System.Web.UI;

namespace VELTALIX.Shop.Web.Manage.SYS_Function_Cms
{
    public class Modify : ManagePage
    {
        protected System.Web.UI.WebControls.Label lblCommID;
        protected System.Web.UI.WebControls.Label lblFuncCode;
        protected System.Web.UI.WebControls.TextBox txtFuncName;
        protected System.Web.UI.WebControls.TextBox txtFuncURL;
        protected System.Web.UI.WebControls.TextBox txtTemplateID;
        protected System.Web.UI.WebControls.TextBox txtFuncStatus;
        protected System.Web.UI.WebControls.TextBox txtFuncAD;
        protected System.Web.UI.WebControls.TextBox txtFunOrder;
        protected System.Web.UI.WebControls.TextBox txtCommMemo;
        protected System.Web.UI.WebControls.TextBox txtCommFlag;
        protected System.Web.UI.WebControls.TextBox txtCommVer;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
                {

                    int CommID = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(CommID);
                }
            }
        }

        #region Method
        /// <summary>
        /// Fills the form from the stored record; it runs only on the first load, so postbacks keep
        /// what the user typed.
        /// </summary>
        private void ShowInfo(int CommID)
        {
            VELTALIX.Shop.BLL.SYS_Function_Cms bll = new VELTALIX.Shop.BLL.SYS_Function_Cms();
            VELTALIX.Shop.Model.SYS_Function_Cms model = bll.GetModel(CommID);
            this.lblCommID.Text = model.CommID.ToString();
            this.lblFuncCode.Text = model.FuncCode; ;
            this.txtFuncName.Text = model.FuncName;
            this.txtFuncURL.Text = model.FuncURL;
            // Numeric fields are turned into text here and turned back with int.Parse on save.
            this.txtTemplateID.Text = model.TemplateID.ToString();
            this.txtFuncStatus.Text = model.FuncStatus.ToString();
            this.txtFuncAD.Text = model.FuncAD.ToString();
            this.txtFunOrder.Text = model.FunOrder.ToString();
            this.txtCommMemo.Text = model.CommMemo;
            this.txtCommFlag.Text = model.CommFlag.ToString();
            this.txtCommVer.Text = model.CommVer;
        }
        #endregion

        #region 按钮事件
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If the permission check throws, its message is shown with a redirect to the
                // list, and no validation or saving takes place.
                CheckPower("CMS功能", "修改");
            }
            catch (Exception ex)
            {
                VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strErr = "";

            // Errors are collected instead of returning at the first one, so the user sees every
            // problem in one message. The doubled backslash puts the characters backslash and n
            // into the string, not a real newline.
            if (this.txtFuncName.Text.Trim().Length == 0)
            {
                strErr += "FuncName不能为空！\\n";
            }
            if (this.txtFuncURL.Text.Trim().Length == 0)
            {
                strErr += "FuncURL不能为空！\\n";
            }
            // Each numeric field is checked with PageValidate.IsNumber here, so int.Parse below is
            // reached only after all these checks have passed.
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtTemplateID.Text))
            {
                strErr += "TemplateID格式错误！\\n";
            }
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtFuncStatus.Text))
            {
                strErr += "FuncStatus格式错误！\\n";
            }
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtFuncAD.Text))
            {
                strErr += "FuncAD格式错误！\\n";
            }
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtFunOrder.Text))
            {
                strErr += "FunOrder格式错误！\\n";
            }
            if (this.txtCommMemo.Text.Trim().Length == 0)
            {
                strErr += "CommMemo不能为空！\\n";
            }
            if (!VELTALIX.Shop.Common.PageValidate.IsNumber(txtCommFlag.Text))
            {
                strErr += "CommFlag格式错误！\\n";
            }
            if (this.txtCommVer.Text.Trim().Length == 0)
            {
                strErr += "CommVer不能为空！\\n";
            }

            // Any collected error blocks the save. The text boxes keep their entered values so
            // they can be corrected.
            if (strErr != "")
            {
                VELTALIX.Shop.Common.MessageBox.Show(this, strErr);
                return;
            }
            // The id read back from the label decides which record Update writes.
            int CommID = int.Parse(this.lblCommID.Text);
            string FuncCode = this.lblFuncCode.Text;
            string FuncName = this.txtFuncName.Text;
            string FuncURL = this.txtFuncURL.Text;
            int TemplateID = int.Parse(this.txtTemplateID.Text);
            int FuncStatus = int.Parse(this.txtFuncStatus.Text);
            int FuncAD = int.Parse(this.txtFuncAD.Text);
            int FunOrder = int.Parse(this.txtFunOrder.Text);
            string CommMemo = this.txtCommMemo.Text;
            int CommFlag = int.Parse(this.txtCommFlag.Text);
            string CommVer = this.txtCommVer.Text;
            // A new model is filled from every field, so Update receives the whole record as shown
            // on the form, not only the changed values.
            VELTALIX.Shop.Model.SYS_Function_Cms model = new VELTALIX.Shop.Model.SYS_Function_Cms();
            model.CommID = CommID;
            model.FuncCode = FuncCode;
            model.FuncName = FuncName;
            model.FuncURL = FuncURL;
            model.TemplateID = TemplateID;
            model.FuncStatus = FuncStatus;
            model.FuncAD = FuncAD;
            model.FunOrder = FunOrder;
            model.CommMemo = CommMemo;
            model.CommFlag = CommFlag;
            model.CommVer = CommVer;

            VELTALIX.Shop.BLL.SYS_Function_Cms bll = new VELTALIX.Shop.BLL.SYS_Function_Cms();
            bll.Update(model);
            VELTALIX.Shop.Common.MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }
        /// <summary>
        /// Leaves without saving or checking permission.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
        #endregion
    }
}
