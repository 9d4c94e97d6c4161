/*
 * Adds one region detail record. After the 地区明细/添加 permission check, all four text boxes must be
 * non-blank, and any failures are gathered into a single message. The values then go into a
 * Model.AreaDetailCN, which is passed to BLL.AreaDetailCN.Add.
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

namespace VELTALIX.Shop.Web.Manage.AreaDetailCN
{
    /// <summary>
    /// 添加区域国家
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
                // An exception from the permission check is shown and redirects to list.aspx,
                // ending the save.
                CheckPower("地区明细", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strErr = "";
            if (this.txtAreaCode.Text.Trim().Length == 0)
            {
                strErr += "AreaCode不能为空！\\n";
            }
            if (this.txtAreaName.Text.Trim().Length == 0)
            {
                strErr += "AreaName不能为空！\\n";
            }
            if (this.txtParentCode.Text.Trim().Length == 0)
            {
                strErr += "ParentCode不能为空！\\n";
            }
            if (this.txtQuickCode.Text.Trim().Length == 0)
            {
                strErr += "QuickCode不能为空！\\n";
            }
            // All four fields are reported together. None is checked for format, only for having
            // text other than spaces.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // Values are taken untrimmed, so leading or trailing spaces typed in the form are
            // saved.
            string AreaCode = this.txtAreaCode.Text;
            string AreaName = this.txtAreaName.Text;
            string ParentCode = this.txtParentCode.Text;
            string QuickCode = this.txtQuickCode.Text;

            VELTALIX.Shop.Model.AreaDetailCN model = new VELTALIX.Shop.Model.AreaDetailCN();
            model.AreaCode = AreaCode;
            model.AreaName = AreaName;
            model.ParentCode = ParentCode;
            model.QuickCode = QuickCode;

            VELTALIX.Shop.BLL.AreaDetailCN bll = new VELTALIX.Shop.BLL.AreaDetailCN();
            bll.Add(model);
            // After saving, the page returns to an empty add form rather than the list.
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
