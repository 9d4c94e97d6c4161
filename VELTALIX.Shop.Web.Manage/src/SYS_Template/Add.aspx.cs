/*
 * Creates a page-template record from a form. The save handler checks the add permission and
 * redirects to the list on refusal. It then validates all eight inputs at once: T_PageType,
 * T_PageNo and CommFlag through a number check, and T_PageTypeCN, T_Note, T_Body, CommMemo and
 * CommVet as non-blank text. With no collected message, the inputs are parsed into a new model and
 * handed to the business layer's Add, and the user returns to an empty add form.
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
namespace VELTALIX.Shop.Web.Manage.SYS_Template
{
    public partial class Add : ManagePage
    {
        protected TextBox txtT_PageType;
        protected TextBox txtT_PageTypeCN;
        protected TextBox txtT_Note;
        protected TextBox txtT_PageNo;
        protected TextBox txtT_Body;
        protected TextBox txtCommMemo;
        protected TextBox txtCommFlag;
        protected TextBox txtCommVet;
        protected Button btnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("页面模板", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strerr = "";
            if (!PageValidate.IsNumber(txtT_PageType.Text))
            {
                strerr += "T_PageType格式错误！\\n";
            }
            if (txtT_PageTypeCN.Text.Trim().Length == 0)
            {
                strerr += "T_PageTypeCN不能为空！\\n";
            }
            if (txtT_Note.Text.Trim().Length == 0)
            {
                strerr += "T_Note不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtT_PageNo.Text))
            {
                strerr += "T_PageNo格式错误！\\n";
            }
            // T_Body fails only when it is empty after trimming; otherwise its text is passed to
            // the model unchanged.
            if (txtT_Body.Text.Trim().Length == 0)
            {
                strerr += "T_Body不能为空！\\n";
            }
            if (txtCommMemo.Text.Trim().Length == 0)
            {
                strerr += "CommMemo不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtCommFlag.Text))
            {
                strerr += "CommFlag格式错误！\\n";
            }
            if (txtCommVet.Text.Trim().Length == 0)
            {
                strerr += "CommVet不能为空！\\n";
            }

            // All messages gathered above are shown together; nothing is parsed or saved while any
            // check has failed.
            if (strerr != "")
            {
                MessageBox.Show(this, strerr);
                return;
            }
            // Parsing happens only after validation, so each int.Parse receives text that passed
            // its IsNumber check.
            int T_PageType = int.Parse(this.txtT_PageType.Text);
            string T_PageTypeCN = this.txtT_PageTypeCN.Text;
            string T_Note = this.txtT_Note.Text;
            int T_PageNo = int.Parse(this.txtT_PageNo.Text);
            string T_Body = this.txtT_Body.Text;
            string CommMemo = this.txtCommMemo.Text;
            int CommFlag = int.Parse(this.txtCommFlag.Text);
            string CommVet = this.txtCommVet.Text;

            Model.SYS_Template model = new Model.SYS_Template();
            model.T_PageType = T_PageType;
            model.T_PageTypeCN = T_PageTypeCN;
            model.T_Note = T_Note;
            model.T_PageNo = T_PageNo;
            model.T_Body = T_Body;
            model.CommMemo = CommMemo;
            model.CommFlag = CommFlag;
            model.CommVet = CommVet;


            VELTALIX.Shop.BLL.SYS_Template bll = new VELTALIX.Shop.BLL.SYS_Template();
            bll.Add(model);
            // Returning to add.aspx gives an empty form for the next template.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");


        }
        /// <summary>
        /// Cancel goes back to the list without saving.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
