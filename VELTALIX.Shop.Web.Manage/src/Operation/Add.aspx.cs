/*
 * Creates a permission operation record from a code, a name and a note. btnSave_Click checks the
 * add right first and sends the user to list.aspx if the check fails. It then requires all three
 * fields to be non-blank and reports every empty field in one message. Otherwise it builds the
 * model, hands it to the business layer and returns to add.aspx for the next entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.Operation
{
    /// <summary>
    /// 权限操作表管理-新增
    /// </summary>
    public class Add : ManagePage
    {
        protected TextBox txtCode;
        protected TextBox txtOpName;
        protected TextBox txtnote;
        protected Button btnSave;
        protected Button btnCancel;

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 按钮[保存]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The return after the redirect keeps an unauthorised save from continuing.
            try
            {
                CheckPower("权限操作", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strErr = "";
            if (this.txtCode.Text.Trim().Length == 0)
            {
                strErr += "操作代码不能为空！\\n";
            }
            if (this.txtOpName.Text.Trim().Length == 0)
            {
                strErr += "操作名称不能为空！\\n";
            }
            if (this.txtnote.Text.Trim().Length == 0)
            {
                strErr += "说明不能为空！\\n";
            }

            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // Values are stored as typed; trimming applies only to the emptiness check, so leading
            // and trailing spaces are kept.
            string Code = this.txtCode.Text;
            string OpName = this.txtOpName.Text;
            string note = this.txtnote.Text;

            VELTALIX.Shop.Model.Operation model = new VELTALIX.Shop.Model.Operation();
            model.Code = Code;
            model.OpName = OpName;
            model.note = note;

            VELTALIX.Shop.BLL.Operation bll = new VELTALIX.Shop.BLL.Operation();
            bll.Add(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }

        /// <summary>
        /// 按钮[取消]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
