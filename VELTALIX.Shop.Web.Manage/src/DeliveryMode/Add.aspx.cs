/*
 * Creates a delivery mode from seven text boxes. Saving first requires the 配送方式/添加 right, then
 * runs every field check and gathers all failures into one message, so the user sees every problem
 * at once. Only when that message is empty are the values parsed, copied into a Model.DeliveryMode
 * and passed to BLL.DeliveryMode.Add. After a save the page loads add.aspx again for the next
 * entry, and cancel returns to list.aspx.
 */
namespace VELTALIX.Shop.Web.Manage.DeliveryMode
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using VELTALIX.Shop.Model;

    public class Add : ManagePage
    {
        protected System.Web.UI.WebControls.TextBox txtDistributionName;
        protected System.Web.UI.WebControls.TextBox txtDistributionDescription;
        protected System.Web.UI.WebControls.TextBox txtInsuredCosts;
        protected System.Web.UI.WebControls.TextBox txtIsCOD;
        protected System.Web.UI.WebControls.TextBox txtAuthor;
        protected System.Web.UI.WebControls.TextBox txtVersion;
        protected System.Web.UI.WebControls.TextBox txtIsInstallation;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("配送方式", "添加");
            }
            catch (Exception ex)
            {
                // Without the right the user is sent to list.aspx with the exception message; the
                // return stops the save.
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string msg = "";
            if (txtDistributionName.Text.Trim().Length == 0)
            {
                // In C# the literal "\\n" yields a backslash followed by the letter n, not a
                // newline character, in msg.
                msg += "DistributionName不能为空！\\n";
            }
            if (txtDistributionDescription.Text.Trim().Length == 0)
            {
                msg += "DistributionDescription不能为空！\\n";
            }
            // InsuredCosts is checked as a decimal and IsCOD and IsInstallation as numbers; the
            // Parse calls below rely on these checks.
            if (!PageValidate.IsDecimal(txtInsuredCosts.Text))
            {
                msg += "InsuredCosts格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtIsCOD.Text))
            {
                msg += "IsCOD格式错误！\\n";
            }
            if (txtAuthor.Text.Trim().Length == 0)
            {
                msg += "Author不能为空！\\n";
            }
            if (txtVersion.Text.Trim().Length == 0)
            {
                msg += "Version不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtIsInstallation.Text))
            {
                msg += "IsInstallation格式错误！\\n";
            }
            // Any failure text aborts before parsing, so the Parse calls below only see input that
            // passed validation.
            if (msg != "")
            {
                MessageBox.Show(this, msg);
                return;
            }
            // Text fields are stored untrimmed even though emptiness was tested on trimmed text;
            // for example "  x " is saved with its spaces.
            string DistributionName = txtDistributionName.Text;
            string DistributionDescription = txtDistributionDescription.Text;
            decimal InsuredCosts = decimal.Parse(txtInsuredCosts.Text);
            int IsCOD = int.Parse(txtIsCOD.Text);
            string Author = txtAuthor.Text;
            string Version = txtVersion.Text;
            int IsInstallation = int.Parse(txtIsInstallation.Text);

            Model.DeliveryMode model = new Model.DeliveryMode();
            model.DistributionName = DistributionName;
            model.DistributionDescription = DistributionDescription;
            model.InsuredCosts = InsuredCosts;
            model.IsCOD = IsCOD;
            model.Author = Author;
            model.Version = Version;
            model.IsInstallation = IsInstallation;

            BLL.DeliveryMode bll = new BLL.DeliveryMode();
            bll.Add(model);
            // Redirecting to add.aspx gives an empty form after a successful insert.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            // Cancel posts back and then leaves for list.aspx without validating or saving.
            Response.Redirect("list.aspx");
        }

    }
}
