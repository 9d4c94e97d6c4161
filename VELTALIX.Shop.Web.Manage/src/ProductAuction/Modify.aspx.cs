/*
 * Edit form for one product auction. The first GET loads the record by id into a label and text
 * boxes. Save checks the modify permission, then validates text, integer, date and decimal fields,
 * gathering every failure into one alert. It then parses the values into a new model, passes it to
 * the business layer's Update and redirects to the list. The auction key is carried between
 * requests in lblid's text and parsed back at save time. Cancel returns to the list without
 * saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.ProductAuction
{
    public class Modify : ManagePage
    {
        /// <summary>
        /// Holds the auction key for the save postback. It is empty when the page was opened
        /// without an id, and int.Parse then throws at save time.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.TextBox txtauctionname;
        protected System.Web.UI.WebControls.TextBox txtdescription;
        protected System.Web.UI.WebControls.TextBox txtproductid;
        protected System.Web.UI.WebControls.TextBox txtproductname;
        protected System.Web.UI.WebControls.TextBox txtstarttime;
        protected System.Web.UI.WebControls.TextBox txtendtime;
        protected System.Web.UI.WebControls.TextBox txtprice;
        protected System.Web.UI.WebControls.TextBox txtpricerange;
        protected System.Web.UI.WebControls.TextBox txtdeposit;
        protected System.Web.UI.WebControls.TextBox txtputoutid;
        protected System.Web.UI.WebControls.TextBox txtputouttypeid;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or blank id leaves the form empty. A non-numeric id makes
                // Convert.ToInt32 throw a FormatException.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }

        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.ProductAuction bll = new VELTALIX.Shop.BLL.ProductAuction();
            VELTALIX.Shop.Model.ProductAuction model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.txtauctionname.Text = model.auctionname;
            this.txtdescription.Text = model.description;
            this.txtproductid.Text = model.productid.ToString();
            this.txtproductname.Text = model.productname;
            // Dates are written with the current culture's default format. DateTime.Parse at save
            // time uses the same culture, so an unedited value reads back to the same second.
            this.txtstarttime.Text = model.starttime.ToString();
            this.txtendtime.Text = model.endtime.ToString();
            this.txtprice.Text = model.price.ToString();
            this.txtpricerange.Text = model.pricerange.ToString();
            this.txtdeposit.Text = model.deposit.ToString();
            this.txtputoutid.Text = model.putoutid.ToString();
            this.txtputouttypeid.Text = model.putouttypeid.ToString();

        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // On refusal only the message is shown and the user stays on the form, with
                // nothing validated or saved.
                CheckPower("商品拍卖", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            // Failures are accumulated so that one alert lists them all, each ending in a literal
            // backslash-n pair.
            string strErr = "";
            if (this.txtauctionname.Text.Trim().Length == 0)
            {
                strErr += "拍卖名称不能为空！\\n";
            }
            if (this.txtdescription.Text.Trim().Length == 0)
            {
                strErr += "描述不能为空！\\n";
            }
            // Each IsNumber, IsDateTime and IsDecimal check stands in front of the matching
            // int.Parse, DateTime.Parse or decimal.Parse further down. Those parses depend on
            // these checks having accepted the text.
            if (!PageValidate.IsNumber(txtproductid.Text))
            {
                strErr += "商品ID格式错误！\\n";
            }
            if (this.txtproductname.Text.Trim().Length == 0)
            {
                strErr += "商品名称不能为空！\\n";
            }
            // Start and end time are validated separately, and only for format.
            if (!PageValidate.IsDateTime(txtstarttime.Text))
            {
                strErr += "拍卖开始时间格式错误！\\n";
            }
            if (!PageValidate.IsDateTime(txtendtime.Text))
            {
                strErr += "拍卖结束时间格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(txtprice.Text))
            {
                strErr += "起拍价格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(txtpricerange.Text))
            {
                strErr += "加价幅度格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(txtdeposit.Text))
            {
                strErr += "保证金格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtputoutid.Text))
            {
                strErr += "发布ID格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtputouttypeid.Text))
            {
                strErr += "发布人类型（0管理员格式错误！\\n";
            }

            // Any failure stops here, before a model is built or Update is called.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            } int id = int.Parse(this.lblid.Text);
            string auctionname = this.txtauctionname.Text;
            string description = this.txtdescription.Text;
            int productid = int.Parse(this.txtproductid.Text);
            string productname = this.txtproductname.Text;
            DateTime starttime = DateTime.Parse(this.txtstarttime.Text);
            DateTime endtime = DateTime.Parse(this.txtendtime.Text);
            // Price, increment and deposit parse as decimal, keeping their digits exactly as
            // typed.
            decimal price = decimal.Parse(this.txtprice.Text);
            decimal pricerange = decimal.Parse(this.txtpricerange.Text);
            decimal deposit = decimal.Parse(this.txtdeposit.Text);
            int putoutid = int.Parse(this.txtputoutid.Text);
            int putouttypeid = int.Parse(this.txtputouttypeid.Text);

            // The model is built from the form alone. Members not assigned here keep their
            // defaults when passed to Update.
            VELTALIX.Shop.Model.ProductAuction model = new VELTALIX.Shop.Model.ProductAuction();
            model.id = id;
            model.auctionname = auctionname;
            model.description = description;
            model.productid = productid;
            model.productname = productname;
            model.starttime = starttime;
            model.endtime = endtime;
            model.price = price;
            model.pricerange = pricerange;
            model.deposit = deposit;
            model.putoutid = putoutid;
            model.putouttypeid = putouttypeid;
            VELTALIX.Shop.BLL.ProductAuction bll = new VELTALIX.Shop.BLL.ProductAuction();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }
        /// <summary>
        /// Returns to the list with no permission check and no save.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
