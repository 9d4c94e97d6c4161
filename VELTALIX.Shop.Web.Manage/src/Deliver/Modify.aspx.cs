/*
 * Edits one delivery company record. On the first load, the id from the query string is used to
 * fetch the record and fill the form, and the id is kept in lblid so it survives the postback. On
 * save, the handler checks the 配送公司/修改 permission and validates every field. It then rebuilds a
 * complete Model.Deliver from the form, passes it to BLL.Deliver.Update and returns to the list.
 * Every field shown on the form is written back on save, whether or not it was changed.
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

namespace VELTALIX.Shop.Web.Manage.Deliver
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public partial class Modify : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Without a non-blank id nothing is loaded and the form stays empty;
                // Convert.ToInt32 throws on an id that is not an integer.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }
        /// <summary>
        /// Copies each model property into its control as text. The numeric values go through
        /// ToString so the save handler can parse them back.
        /// </summary>
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.Deliver bll = new VELTALIX.Shop.BLL.Deliver();
            VELTALIX.Shop.Model.Deliver model = bll.GetModel(id);
            // lblid is the only place the record id is kept between the load and the save.
            this.lblid.Text = model.id.ToString();
            this.txtname.Text = model.name;
            this.txtinceptprice.Text = model.inceptprice.ToString();
            this.txtinceptweight.Text = model.inceptweight.ToString();
            this.txtarrivepay.Text = model.arrivepay.ToString();
            this.txtdescription.Text = model.description;
            this.txtaddpriceladder.Text = model.addpriceladder.ToString();
            this.txtaddweightladder.Text = model.addweightladder.ToString();
            this.txtboundprice.Text = model.boundprice;
            this.txtisspecial.Text = model.isspecial.ToString();
            this.txtisused.Text = model.isused.ToString();
            this.txtputoutid.Text = model.putoutid.ToString();
            this.txtputouttyid.Text = model.putouttyid.ToString();
            this.txtsort.Text = model.sort.ToString();
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception from the permission check is shown and redirects to list.aspx
                // before any field is read.
                CheckPower("配送公司", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Each check adds its own line, so several bad fields produce one combined message.
            // Decimal fields use IsDecimal and whole-number fields use IsNumber, matching the
            // decimal.Parse and int.Parse calls below.
            string strErr = "";
            if (this.txtname.Text.Trim().Length == 0)
            {
                strErr += "name不能为空！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtinceptprice.Text))
            {
                strErr += "inceptprice格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtinceptweight.Text))
            {
                strErr += "inceptweight格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtarrivepay.Text))
            {
                strErr += "arrivepay格式错误！\\n";
            }
            if (this.txtdescription.Text.Trim().Length == 0)
            {
                strErr += "description不能为空！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtaddpriceladder.Text))
            {
                strErr += "addpriceladder格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtaddweightladder.Text))
            {
                strErr += "addweightladder格式错误！\\n";
            }
            // boundprice is a string on the model, so it is only required to be non-blank, not
            // numeric.
            if (this.txtboundprice.Text.Trim().Length == 0)
            {
                strErr += "boundprice不能为空！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisspecial.Text))
            {
                strErr += "isspecial格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisused.Text))
            {
                strErr += "isused格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtputoutid.Text))
            {
                strErr += "putoutid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtputouttyid.Text))
            {
                strErr += "putouttyid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtsort.Text))
            {
                strErr += "sort格式错误！\\n";
            }
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // The id comes back from the label filled by ShowInfo, so saving depends on the page
            // having been opened with an id.
            int id = int.Parse(this.lblid.Text);
            string name = this.txtname.Text;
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


            // A fresh model is filled from the form rather than reusing the one fetched in
            // ShowInfo, which is not kept after the first request.
            VELTALIX.Shop.Model.Deliver model = new VELTALIX.Shop.Model.Deliver();
            model.id = id;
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

            VELTALIX.Shop.BLL.Deliver bll = new VELTALIX.Shop.BLL.Deliver();
            bll.Update(model);
            // Success returns to the list, unlike the add pages, which reload their own form.
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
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
