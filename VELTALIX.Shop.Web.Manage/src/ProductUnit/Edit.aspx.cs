/*
 * One admin page both adds and edits a ProductUnit, which is a name plus a numeric sort value.
 * Every request reloads the record named by the id query value into mpu, and the first request
 * also copies it into the text boxes. Saving validates the input and checks the add or modify
 * permission depending on whether mpu has a positive id. It then calls Update or Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;
using Web.Shop.Data;
using VELTALIX.Shop.Common;


namespace VELTALIX.Shop.Web.Manage.ProductUnit
{
    public partial class Edit : ManagePage
    {
        /// <summary>
        /// These fields are created fresh for each request. Without an id query value, mpu stays
        /// the new model, and its id decides whether save adds or updates.
        /// </summary>
        private BLL.ProductUnit pu = new BLL.ProductUnit();
        private Model.ProductUnit mpu = new Model.ProductUnit();
        int id = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品单位", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    // The presence check reads "id" and the parse reads "Id". Both find the same
                    // value because query string lookup ignores case. Reloading on postbacks as
                    // well is what tells btnSave which record it is editing.
                    id = int.Parse(Request.QueryString["Id"]);
                    mpu = pu.GetModel(id);
                }
                // Binding only on the first request keeps the posted text from being replaced by
                // stored values.
                if (!Page.IsPostBack)
                {
                    Bindpu();
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        private void Bindpu()
        {
            // A null from GetModel leaves the boxes empty instead of throwing.
            if (mpu != null)
            {
                txtName.Text = mpu.name;
                txtSortNum.Text = mpu.sort.ToString();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            string sort = txtSortNum.Text.Trim();
            // Both values are trimmed before the checks and before they are stored.
            if (name == "" || sort == "")
            {
                MessageBox.Show(this, "请正确填写相关信息！");
                return;
            }
            if(!PageValidate.IsNumber(sort))
            {
                MessageBox.Show(this, "排序数值值能为数字！");
                return;
            }
            try
            {
                // The permission follows the record: a positive id needs the modify right,
                // anything else needs the add right.
                CheckPower("商品单位", mpu.id > 0 ? "修改" : "添加");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            mpu.name = name;
            mpu.sort = int.Parse(sort);
            if (mpu.id > 0)
            {
                if (pu.Update(mpu))
                {
                    MessageBox.ShowAndRedirect(this, "修改成功！", "List.aspx");
                }
                else
                {
                    MessageBox.Show(this, "修改失败！");
                }
            }
            else
            {
                // Add's result counts as success only when it is above zero.
                if (pu.Add(mpu) > 0)
                {
                    MessageBox.ShowAndRedirect(this, "添加成功！", "List.aspx");
                }
                else
                {
                    MessageBox.Show(this, "添加失败！");
                }
            }
        }
    }

}
