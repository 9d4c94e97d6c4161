/*
 * Creates a CMS function record from a form. Saving checks the add permission first and redirects
 * to the list if it is refused. It then validates the ten inputs together: FuncCode, FuncName,
 * FuncURL, CommMemo and CommVer must be non-blank, and TemplateID, FuncStatus, FuncAD, FunOrder
 * and CommFlag must pass a number check. Only with no collected message are the values parsed,
 * copied into a new model and passed to the business layer's Add, after which the user returns to
 * an empty add form.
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
namespace VELTALIX.Shop.Web.Manage.SYS_Function_Cms
{
    public partial class Add : ManagePage
    {
        protected TextBox txtFuncCode;
        protected TextBox txtFuncName;
        protected TextBox txtFuncURL;
        protected TextBox txtTemplateID;
        protected TextBox txtFuncStatus;
        protected TextBox txtFuncAD;
        protected TextBox txtFunOrder;
        protected TextBox txtCommMemo;
        protected TextBox txtCommFlag;
        protected TextBox txtCommVer;
        protected Button btnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("CMS功能", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Each failed check appends its own message, so a form with both FuncCode and FuncName
            // blank reports two lines in one message box.
            string strerr = "";
            if (txtFuncCode.Text.Trim().Length == 0)
            {
                strerr += "FuncCode不能为空！\\n";
            }
            if (txtFuncName.Text.Trim().Length == 0)
            {
                strerr += "FuncName不能为空！\\n";
            }
            if (txtFuncURL.Text.Trim().Length == 0)
            {
                strerr += "FuncURL不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtTemplateID.Text))
            {
                strerr += "TemplateID格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtFuncStatus.Text))
            {
                strerr += "FuncStatus格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtFuncAD.Text))
            {
                strerr += "FuncAD格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtFunOrder.Text))
            {
                strerr += "FunOrder格式错误！\\n";
            }
            if (txtCommMemo.Text.Trim().Length == 0)
            {
                strerr += "CommMemo不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtCommFlag.Text))
            {
                strerr += "CommFlag格式错误！\\n";
            }
            if (txtCommVer.Text.Trim().Length == 0)
            {
                strerr += "CommVer不能为空！\\n";
            }

            // Returning here keeps the int.Parse calls below from seeing text that failed
            // IsNumber.
            if (strerr != "")
            {
                MessageBox.Show(this, strerr);
                return;
            }
            // String fields are stored as typed, untrimmed, though the blank checks above used the
            // trimmed text.
            string FuncCode = this.txtFuncCode.Text;
            string FuncName = this.txtFuncName.Text;
            string FuncURL = this.txtFuncURL.Text;
            int TemplateID = int.Parse(this.txtTemplateID.Text);
            int FuncStatus = int.Parse(this.txtFuncStatus.Text);
            int FuncAD = int.Parse(this.txtFuncAD.Text);
            int FunOrder = int.Parse(this.txtFunOrder.Text);
            string CommMemo = this.txtCommMemo.Text;
            int CommFlag = int.Parse(this.txtCommFlag.Text);
            string CommVer = this.txtCommVer.Text;

            Model.SYS_Function_Cms model = new Model.SYS_Function_Cms();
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
            bll.Add(model);
            // The add page is reloaded rather than the list, so several functions can be entered
            // in a row.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");


        }
        /// <summary>
        /// Cancel leaves for the list without validation or a permission check.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
