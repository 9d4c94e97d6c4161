/*
 * Edits one role-permission link. On first load the record named by the id parameter fills a label
 * with its key and three text boxes with role, permission and resource ids. Saving needs the
 * 角色权限/修改 right and checks all three boxes as numbers. It then builds a new Model.PowerToRoles
 * with the key read back from the label and passes it to BLL.PowerToRoles.Update before returning
 * to list.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
    public class Modify : ManagePage
    {
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.TextBox txtRolesID;
        protected System.Web.UI.WebControls.TextBox txtPowerID;
        protected System.Web.UI.WebControls.TextBox txtResourceId;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    // The id is parsed as a 64-bit value to match the long key; a non-numeric
                    // value makes Convert.ToInt64 throw FormatException.
                    long MyID = System.Convert.ToInt64(Request.Params["id"]);
                    ShowInfo(MyID);
                }
            }
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowInfo(long ID)
        {
            BLL.PowerToRoles bll = new BLL.PowerToRoles();
            Model.PowerToRoles model = bll.GetModel(ID);
            lblID.Text = model.ID.ToString();
            txtRolesID.Text = model.RolesID.ToString();
            txtPowerID.Text = model.PowerID.ToString();
            txtResourceId.Text = model.ResourceId.ToString();
        }
        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("角色权限", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string msg = "";
            // All three checks run and append to msg, so one message lists every bad field.
            if (!PageValidate.IsNumber(txtRolesID.Text))
            {
                msg += "角色ID（引用Roles表ID格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtPowerID.Text))
            {
                msg += "权限ID（引用Power表ID格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtResourceId.Text))
            {
                msg += "ResourceId格式错误！\\n";
            }
            if (msg != "")
            {
                MessageBox.Show(this, msg);
                return;
            }
            // The key comes from lblID, set by ShowInfo on the first load and carried across the
            // postback in the label's view state.
            long ID = long.Parse(lblID.Text);
            // RolesID is parsed as int, while PowerID and ResourceId are parsed as long to match
            // the model's member types.
            int RolesID = int.Parse(txtRolesID.Text);
            long PowerID = long.Parse(txtPowerID.Text);
            long ResourceId = long.Parse(txtResourceId.Text);

            Model.PowerToRoles model = new Model.PowerToRoles();
            model.ID = ID;
            model.RolesID = RolesID;
            model.PowerID = PowerID;
            model.ResourceId = ResourceId;

            BLL.PowerToRoles bll = new BLL.PowerToRoles();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            // Leaves for list.aspx without validating or saving.
            Response.Redirect("list.aspx");
        }

    }
}
