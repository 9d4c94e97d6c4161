/*
 * Creates one delivery-area fee record from a form. On save, the add permission is checked first,
 * and a refusal sends the user back to list.aspx. Every field is then validated, and all problems
 * are collected into one message so the user sees them together. Only when there are no problems
 * are the values parsed into a Model.DeliveryAreaSet and passed to the BLL's Add. After that the
 * page reloads add.aspx so another entry can be typed, while cancel simply returns to the list.
 */
#region
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
#endregion
namespace VELTALIX.Shop.Web.Manage.DeliveryAreaSet
{
    public class Add : ManagePage
    {
        protected TextBox txtDeliveryMode;
        protected TextBox txtAreaName;
        protected TextBox txtAreaId;
        protected TextBox txtBasicFees;
        protected TextBox txtFreeAmount;
        protected TextBox txtCODPayFees;
        protected TextBox txtFeesCalculationWay;
        protected TextBox txtSingleProductFees;
        protected TextBox txtOverweight;
        protected TextBox txtPackagingCosts;
        protected TextBox txtputouttyid;
        protected TextBox txtputoutid;
        protected TextBox txtOverweight2;
        protected Button btnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        { }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from CheckPower counts as a refusal: its message is shown and the
                // user is redirected before a single field is read.
                CheckPower("配送地区费用", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }

            // Errors are appended rather than returned early, so one alert lists every bad field;
            // each ends with a literal backslash-n escape, not a real newline character.
            string strErr = "";
            // Fields later read with int.Parse (DeliveryMode, FeesCalculationWay, putouttyid,
            // putoutid) are checked with IsNumber, and those read with decimal.Parse with
            // IsDecimal, so each check matches its parse.
            if (!PageValidate.IsNumber(txtDeliveryMode.Text))
            {
                strErr += "DeliveryMode格式错误！\\n"; ;
            }
            // AreaName and AreaId are only required to be non-blank after trimming; there is no
            // format rule for them.
            if (txtAreaName.Text.Trim().Length == 0)
            {
                strErr += "AreaName不能为空！\\n"; ;
            }
            if (txtAreaId.Text.Trim().Length == 0)
            {
                strErr += "AreaId不能为空！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtBasicFees.Text))
            {
                strErr += "BasicFees格式错误！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtFreeAmount.Text))
            {
                strErr += "FreeAmount格式错误！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtCODPayFees.Text))
            {
                strErr += "CODPayFees格式错误！\\n"; ;
            }
            if (!PageValidate.IsNumber(txtFeesCalculationWay.Text))
            {
                strErr += "FeesCalculationWay格式错误！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtSingleProductFees.Text))
            {
                strErr += "SingleProductFees格式错误！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtOverweight.Text))
            {
                strErr += "Overweight格式错误！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtPackagingCosts.Text))
            {
                strErr += "PackagingCosts格式错误！\\n"; ;
            }
            if (!PageValidate.IsNumber(txtputouttyid.Text))
            {
                strErr += "putouttyid格式错误！\\n"; ;
            }
            if (!PageValidate.IsNumber(txtputoutid.Text))
            {
                strErr += "putoutid格式错误！\\n"; ;
            }
            if (!PageValidate.IsDecimal(txtOverweight2.Text))
            {
                strErr += "Overweight2格式错误！\\n"; ;
            }
            // An empty string here means every check above passed.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
            }
            else
            {
                // These parses depend on the checks above. int.Parse and decimal.Parse throw on
                // text they cannot convert, and this method has no handler around them.
                int DeliveryMode = int.Parse(this.txtDeliveryMode.Text);
                // The name and id are stored untrimmed, so surrounding spaces typed by the user
                // are kept even though the blank check trimmed them.
                string AreaName = this.txtAreaName.Text;
                string AreaId = this.txtAreaId.Text;
                decimal BasicFees = decimal.Parse(this.txtBasicFees.Text);
                decimal FreeAmount = decimal.Parse(this.txtFreeAmount.Text);
                decimal CODPayFees = decimal.Parse(this.txtCODPayFees.Text);
                int FeesCalculationWay = int.Parse(this.txtFeesCalculationWay.Text);
                decimal SingleProductFees = decimal.Parse(this.txtSingleProductFees.Text);
                decimal Overweight = decimal.Parse(this.txtOverweight.Text);
                decimal PackagingCosts = decimal.Parse(this.txtPackagingCosts.Text);
                int putouttyid = int.Parse(this.txtputouttyid.Text);
                int putoutid = int.Parse(this.txtputoutid.Text);
                decimal Overweight2 = decimal.Parse(this.txtOverweight2.Text);
                Model.DeliveryAreaSet model = new Model.DeliveryAreaSet();
                model.DeliveryMode = DeliveryMode;
                model.AreaName = AreaName;
                model.AreaId = AreaId;
                model.BasicFees = BasicFees;
                model.FreeAmount = FreeAmount;
                model.CODPayFees = CODPayFees;
                model.FeesCalculationWay = FeesCalculationWay;
                model.SingleProductFees = SingleProductFees;
                model.Overweight = Overweight;
                model.PackagingCosts = PackagingCosts;
                model.putouttyid = putouttyid;
                model.putoutid = putoutid;
                model.Overweight2 = Overweight2;

                BLL.DeliveryAreaSet bll = new BLL.DeliveryAreaSet();
                // The return value of Add is not examined; the success message follows whenever
                // the call returns without throwing.
                bll.Add(model);
                // Redirecting to add.aspx, rather than the list, gives the user an empty form for
                // the next record.
                MessageBox.ShowAndRedirect(this, "保存成功！","add.aspx");
            }
        }
        /// <summary>
        /// Leaves without saving and without any permission check.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
