/*
 * Creates a product auction from eleven text boxes. Saving first needs the 商品拍卖/添加 right; when
 * CheckPower throws, its message is shown and no redirect follows. Every field is then checked in
 * turn, with all failures joined into one message, and only a fully valid form is parsed into a
 * Model.ProductAuction and inserted through BLL.ProductAuction.Add. A successful save loads
 * add.aspx again for another entry, and cancel returns to list.aspx.
 */
namespace VELTALIX.Shop.Web.Manage.ProductAuction
{
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using VELTALIX.Shop.Model;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class Add : ManagePage
    {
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
                CheckPower("商品拍卖", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            string msg = "";
            // Text fields only need some character other than whitespace; for example "   " fails
            // the auction-name check.
            if (txtauctionname.Text.Trim().Length == 0)
            {
                msg += "拍卖名称不能为空！\\n";
            }
            if (txtdescription.Text.Trim().Length == 0)
            {
                msg += "描述不能为空！\\n";
            }
            // The product, publisher and publisher-type ids must pass PageValidate.IsNumber
            // because int.Parse reads them below.
            if (!PageValidate.IsNumber(txtproductid.Text))
            {
                msg += "商品ID格式错误！\\n";
            }
            if (txtproductname.Text.Trim().Length == 0)
            {
                msg += "商品名称不能为空！\\n";
            }
            // Start and end times are validated separately with IsDateTime so that DateTime.Parse
            // below can read them.
            if (!PageValidate.IsDateTime(txtstarttime.Text))
            {
                msg += "拍卖开始时间格式错误！\\n";
            }
            if (!PageValidate.IsDateTime(txtendtime.Text))
            {
                msg += "拍卖结束时间格式错误！\\n";
            }
            // Starting price, bid increment and deposit go through IsDecimal before decimal.Parse
            // reads them.
            if (!PageValidate.IsDecimal(txtprice.Text))
            {
                msg += "起拍价格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(txtpricerange.Text))
            {
                msg += "加价幅度格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(txtdeposit.Text))
            {
                msg += "保证金格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtputoutid.Text))
            {
                msg += "发布ID格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtputouttypeid.Text))
            {
                msg += "发布人类型（0管理员格式错误！\\n";
            }
            // A non-empty msg means at least one check failed, so nothing is parsed or saved.
            if (msg != "")
            {
                MessageBox.Show(this, msg);
                return;
            }
            // Strings are stored as typed, with surrounding spaces kept; only the emptiness checks
            // trimmed them.
            string auctionname = txtauctionname.Text;
            string description = txtdescription.Text;
            int productid = int.Parse(txtproductid.Text);
            string productname = txtproductname.Text;
            // DateTime.Parse uses the current culture, so the accepted date layouts follow the
            // server's culture settings.
            DateTime starttime = DateTime.Parse(txtstarttime.Text);
            DateTime endtime = DateTime.Parse(txtendtime.Text);
            decimal price = decimal.Parse(txtprice.Text);
            decimal pricerange = decimal.Parse(txtpricerange.Text);
            decimal deposit = decimal.Parse(txtdeposit.Text);
            int putoutid = int.Parse(txtputoutid.Text);
            int putouttypeid = int.Parse(txtputouttypeid.Text);

            Model.ProductAuction model = new Model.ProductAuction();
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

            BLL.ProductAuction bll = new BLL.ProductAuction();
            bll.Add(model);
            // Returning to add.aspx gives an empty form for the next auction.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            // Cancel leaves for list.aspx without validating or saving.
            Response.Redirect("list.aspx");
        }

    }
}
