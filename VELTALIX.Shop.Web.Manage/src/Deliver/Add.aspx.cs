/*
 * Creates a delivery company record from an admin form. On save, the handler first checks the add
 * permission and sends a refused user back to the list. It then validates every text box and
 * gathers each failure into one message. Only when nothing failed does it parse the values, fill a
 * Model.Deliver and pass it to BLL.Deliver.Add. Cancel simply returns to the list.
 */
namespace VELTALIX.Shop.Web.Manage.Deliver
{
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using VELTALIX.Shop.Model;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class Add : ManagePage
    {
        protected TextBox txtname;
        protected TextBox txtinceptprice;
        protected TextBox txtinceptweight;
        protected TextBox txtarrivepay;
        protected TextBox txtdescription;
        protected TextBox txtaddpriceladder;
        protected TextBox txtaddweightladder;
        protected TextBox txtboundprice;
        protected TextBox txtisspecial;
        protected TextBox txtisused;
        protected TextBox txtputoutid;
        protected TextBox txtputouttyid;
        protected TextBox txtsort;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the user back to the company list without saving anything typed into the form.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("list.aspx");
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from this call is treated as a refusal. Its message is shown and
                // the user is redirected to the list before any input is read.
                CheckPower("配送公司", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Every check runs even after one fails, so the user sees all problems at once. For
            // example, an empty name together with a price of "abc" gives two lines in one
            // message.
            string strErr = "";
            if (this.txtname.Text.Trim().Length == 0)
            {
                // "\\n" appends a backslash followed by n, not a newline character, to the text
                // later passed to MessageBox.Show.
                strErr = strErr + "name不能为空！\\n";
            }
            // Price, weight and the two ladder values are checked as decimals because
            // decimal.Parse reads them below. arrivepay and the later id, flag and sort fields are
            // checked with IsNumber and parsed as int.
            if (!PageValidate.IsDecimal(this.txtinceptprice.Text))
            {
                strErr = strErr + "inceptprice格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtinceptweight.Text))
            {
                strErr = strErr + "inceptweight格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtarrivepay.Text))
            {
                strErr = strErr + "arrivepay格式错误！\\n";
            }
            if (this.txtdescription.Text.Trim().Length == 0)
            {
                strErr = strErr + "description不能为空！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtaddpriceladder.Text))
            {
                strErr = strErr + "addpriceladder格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtaddweightladder.Text))
            {
                strErr = strErr + "addweightladder格式错误！\\n";
            }
            // boundprice only has to be non-empty. It gets no number check and is stored as text.
            if (this.txtboundprice.Text.Trim().Length == 0)
            {
                strErr = strErr + "boundprice不能为空！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisspecial.Text))
            {
                strErr = strErr + "isspecial格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisused.Text))
            {
                strErr = strErr + "isused格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtputoutid.Text))
            {
                strErr = strErr + "putoutid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtputouttyid.Text))
            {
                strErr = strErr + "putouttyid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtsort.Text))
            {
                strErr = strErr + "sort格式错误！\\n";
            }
            // An empty strErr is the only sign that every check passed. Otherwise the gathered
            // message is shown and nothing is saved.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
            }
            else
            {
                // name and description are stored untrimmed, although the emptiness checks above
                // used trimmed text.
                string name = this.txtname.Text;
                // Parsing happens only after validation, so these calls depend on PageValidate
                // having accepted the same strings. For example, "12.5" for inceptprice becomes
                // 12.5m.
                decimal inceptprice = decimal.Parse(this.txtinceptprice.Text);
                decimal inceptweight = decimal.Parse(this.txtinceptweight.Text);
                int arrivepay = int.Parse(this.txtarrivepay.Text);
                string description = this.txtdescription.Text;
                decimal addpriceladder = decimal.Parse(this.txtaddpriceladder.Text);
                decimal addweightladder = decimal.Parse(this.txtaddweightladder.Text);
                string boundprice = this.txtboundprice.Text;
                int isspecial = int.Parse(this.txtisspecial.Text);
                int isused = int.Parse(this.txtisused.Text);
                int putoutid = int.Parse(this.txtputoutid.Text);
                int putouttyid = int.Parse(this.txtputouttyid.Text);
                int sort = int.Parse(this.txtsort.Text);
                VELTALIX.Shop.Model.Deliver model = new VELTALIX.Shop.Model.Deliver();
                model.name = name;
                model.inceptprice = inceptprice;
                model.inceptweight = inceptweight;
                model.arrivepay = arrivepay;
                model.description = description;
                model.addpriceladder = addpriceladder;
                model.addweightladder = addweightladder;
                model.boundprice = boundprice;
                model.isspecial = isspecial;
                model.isused = isused;
                model.putoutid = putoutid;
                model.putouttyid = putouttyid;
                model.sort = sort;
                new VELTALIX.Shop.BLL.Deliver().Add(model);
                // Redirecting to add.aspx rather than to the list gives a fresh, empty form for
                // the next company.
                MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
            }
        }
    }
}
