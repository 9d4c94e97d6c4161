/*
 * Adds a link between a role and a power. After the 角色权限/添加 permission check, the three id fields
 * must all pass IsNumber. The values are then stored in a Model.PowerToRoles through
 * BLL.PowerToRoles.Add, and the add form reloads.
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

namespace VELTALIX.Shop.Web.Manage.PowerToRoles
{
    /// <summary>
    /// 添加角色、权限关系
    /// </summary>
    public partial class Add : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
  
        /// <summary>
        /// 保存
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("角色权限", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // All three checks run before anything is parsed, so every bad field appears in one
            // message.
            string strErr = "";
            if(!PageValidate.IsNumber(this.txtRolesID.Text))
            {
                strErr+="角色ID（引用Roles表ID格式错误！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtPowerID.Text))
            {
                strErr+="权限ID（引用Power表ID格式错误！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtResourceId.Text))
            {
                strErr+="ResourceId格式错误！\\n";	
            }
            if(strErr!="")
            {
                MessageBox.Show(this,strErr);
                return;
            }
            // RolesID is parsed as an int. PowerID and ResourceId are kept as text here and parsed
            // as long when assigned, so those two hold long values.
            int RolesID=int.Parse(this.txtRolesID.Text);
            string PowerID=this.txtPowerID.Text;	
            string ResourceId=this.txtResourceId.Text;

            
            VELTALIX.Shop.Model.PowerToRoles model = new VELTALIX.Shop.Model.PowerToRoles();
            model.RolesID = RolesID;
            model.PowerID = long.Parse(PowerID);
            model.ResourceId =long.Parse(ResourceId);

            VELTALIX.Shop.BLL.PowerToRoles bll = new VELTALIX.Shop.BLL.PowerToRoles();
            bll.Add(model);
            // Redirecting to add.aspx leaves an empty form for the next link.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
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
