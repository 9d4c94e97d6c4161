/*
 * Edits one operation record holding a code, a name and a note. The first load reads the id from
 * the query string, fetches the record through BLL.Operation and fills the form, keeping the id in
 * lblid. Saving checks the 权限操作/修改 permission and requires all three text fields. It then writes a
 * new Model.Operation back with Update and returns to the list.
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

namespace VELTALIX.Shop.Web.Manage.Operation
{
    /// <summary>
    /// 用户操作管理（权限引用数据据）
    /// </summary>
    public partial class Modify : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // A blank or missing id leaves the form empty; a non-numeric id makes
                // Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.Operation bll = new VELTALIX.Shop.BLL.Operation();
            VELTALIX.Shop.Model.Operation model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.txtCode.Text = model.Code;
            this.txtOpName.Text = model.OpName;
            this.txtnote.Text = model.note;
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception here is shown and redirects to list.aspx, so the update never runs
                // without the permission.
                CheckPower("权限操作", "修改");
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
            // Missing fields are reported together in one message.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // The id is read back from lblid, which ShowInfo set on the first load. The other
            // values are saved as typed, untrimmed.
            int id = int.Parse(this.lblid.Text);
            string Code = this.txtCode.Text;
            string OpName = this.txtOpName.Text;
            string note = this.txtnote.Text;


            VELTALIX.Shop.Model.Operation model = new VELTALIX.Shop.Model.Operation();
            model.id = id;
            model.Code = Code;
            model.OpName = OpName;
            model.note = note;

            VELTALIX.Shop.BLL.Operation bll = new VELTALIX.Shop.BLL.Operation();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
