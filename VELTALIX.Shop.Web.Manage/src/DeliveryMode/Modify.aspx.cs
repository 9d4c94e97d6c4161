/*
 * Edits one delivery mode record. On the first request Page_Load reads the id query value, and
 * ShowInfo fills the id label and the text boxes from the stored model. On save the id is read
 * back from that label, so the record updated is the one that was loaded, not one named by the
 * query string of the postback. btnSave_Click checks the modify right, validates every field into
 * one combined message, then parses the values into a new model and passes it to the business
 * layer's Update before returning to list.aspx. Cancel goes back to the list without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.DeliveryMode
{
    /// <summary>
    /// 配送方式管理-修改
    /// </summary>
    public class Modify : ManagePage
    {
        protected Label lblId;
        protected TextBox txtDistributionName;
        protected TextBox txtDistributionDescription;
        protected TextBox txtInsuredCosts;
        protected TextBox txtIsCOD;
        protected TextBox txtAuthor;
        protected TextBox txtVersion;
        protected TextBox txtIsInstallation;
        protected Button btnSave;
        protected Button btnCancel;

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果不是回发
            if (!this.Page.IsPostBack)
            {
                // A missing or blank id skips loading, so the form keeps its markup defaults; a
                // non-numeric id makes Convert.ToInt32 throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int Id = Convert.ToInt32(Request.Params["id"]);                 //序号
                    ShowInfo(Id);
                }
            }
        }

        /// <summary>
        /// 根据序号取出序号、运输方式名称、描述等信息
        /// </summary>
        /// <param name="Id">Id</param>
        private void ShowInfo(int Id)
        {
            VELTALIX.Shop.BLL.DeliveryMode bll = new VELTALIX.Shop.BLL.DeliveryMode();
            VELTALIX.Shop.Model.DeliveryMode model = bll.GetModel(Id);
            // The id is shown in a label, not a text box, so it cannot be edited. btnSave_Click
            // reads it back from here, relying on the label keeping its text across the postback.
            this.lblId.Text = model.Id.ToString();
            this.txtDistributionName.Text = model.DistributionName;
            this.txtDistributionDescription.Text = model.DistributionDescription;
            // Numeric fields are turned into text for editing and parsed back on save; IsCOD and
            // IsInstallation are held as integers, not booleans.
            this.txtInsuredCosts.Text = model.InsuredCosts.ToString();
            this.txtIsCOD.Text = model.IsCOD.ToString();
            this.txtAuthor.Text = model.Author;
            this.txtVersion.Text = model.Version;
            this.txtIsInstallation.Text = model.IsInstallation.ToString();
        }

        #region 按钮
        /// <summary>
        /// 按钮[保存]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void btnSave_Click(object sender, EventArgs e)
        {
            // CheckPower throws when the modify right is missing; the redirect and the return stop
            // the update.
            try
            {
                CheckPower("配送方式", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strErr = "";
            if (this.txtDistributionName.Text.Trim().Length == 0)
            {
                strErr += "DistributionName不能为空！\\n";
            }
            if (this.txtDistributionDescription.Text.Trim().Length == 0)
            {
                strErr += "DistributionDescription不能为空！\\n";
            }
            // InsuredCosts must pass the decimal check, and IsCOD and IsInstallation the number
            // check, because the parses below assume those formats.
            if (!PageValidate.IsDecimal(txtInsuredCosts.Text))
            {
                strErr += "InsuredCosts格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtIsCOD.Text))
            {
                strErr += "IsCOD格式错误！\\n";
            }
            if (this.txtAuthor.Text.Trim().Length == 0)
            {
                strErr += "Author不能为空！\\n";
            }
            if (this.txtVersion.Text.Trim().Length == 0)
            {
                strErr += "Version不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtIsInstallation.Text))
            {
                strErr += "IsInstallation格式错误！\\n";
            }

            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // These values are parsed only after every check has passed; the id comes from the
            // label that ShowInfo filled.
            int Id = int.Parse(this.lblId.Text);
            string DistributionName = this.txtDistributionName.Text;
            string DistributionDescription = this.txtDistributionDescription.Text;
            decimal InsuredCosts = decimal.Parse(this.txtInsuredCosts.Text);
            int IsCOD = int.Parse(this.txtIsCOD.Text);
            string Author = this.txtAuthor.Text;
            string Version = this.txtVersion.Text;
            int IsInstallation = int.Parse(this.txtIsInstallation.Text);

            // A fresh model is built with every field set, so Update receives the full row rather
            // than only the changed fields.
            VELTALIX.Shop.Model.DeliveryMode model = new VELTALIX.Shop.Model.DeliveryMode();
            model.Id = Id;
            model.DistributionName = DistributionName;
            model.DistributionDescription = DistributionDescription;
            model.InsuredCosts = InsuredCosts;
            model.IsCOD = IsCOD;
            model.Author = Author;
            model.Version = Version;
            model.IsInstallation = IsInstallation;

            VELTALIX.Shop.BLL.DeliveryMode bll = new VELTALIX.Shop.BLL.DeliveryMode();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }

        /// <summary>
        /// 按钮[取消]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            // Leaves without saving; any edits in the text boxes are discarded.
            Response.Redirect("list.aspx");
        }
        #endregion 按钮
    }
}
