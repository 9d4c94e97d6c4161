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

        public void btnCancle_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("list.aspx");
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("配送公司", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string str = "";
            if (this.txtname.Text.Trim().Length == 0)
            {
                str = str + "name不能为空！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtinceptprice.Text))
            {
                str = str + "inceptprice格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtinceptweight.Text))
            {
                str = str + "inceptweight格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtarrivepay.Text))
            {
                str = str + "arrivepay格式错误！\\n";
            }
            if (this.txtdescription.Text.Trim().Length == 0)
            {
                str = str + "description不能为空！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtaddpriceladder.Text))
            {
                str = str + "addpriceladder格式错误！\\n";
            }
            if (!PageValidate.IsDecimal(this.txtaddweightladder.Text))
            {
                str = str + "addweightladder格式错误！\\n";
            }
            if (this.txtboundprice.Text.Trim().Length == 0)
            {
                str = str + "boundprice不能为空！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisspecial.Text))
            {
                str = str + "isspecial格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisused.Text))
            {
                str = str + "isused格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtputoutid.Text))
            {
                str = str + "putoutid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtputouttyid.Text))
            {
                str = str + "putouttyid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtsort.Text))
            {
                str = str + "sort格式错误！\\n";
            }
            if (str != "")
            {
                MessageBox.Show(this, str);
            }
            else
            {
                string str2 = this.txtname.Text;
                decimal num = decimal.Parse(this.txtinceptprice.Text);
                decimal num2 = decimal.Parse(this.txtinceptweight.Text);
                int num3 = int.Parse(this.txtarrivepay.Text);
                string str3 = this.txtdescription.Text;
                decimal num4 = decimal.Parse(this.txtaddpriceladder.Text);
                decimal num5 = decimal.Parse(this.txtaddweightladder.Text);
                string str4 = this.txtboundprice.Text;
                int num6 = int.Parse(this.txtisspecial.Text);
                int num7 = int.Parse(this.txtisused.Text);
                int num8 = int.Parse(this.txtputoutid.Text);
                int num9 = int.Parse(this.txtputouttyid.Text);
                int num10 = int.Parse(this.txtsort.Text);
                VELTALIX.Shop.Model.Deliver model = new VELTALIX.Shop.Model.Deliver();
                model.name = str2;
                model.inceptprice = new decimal?(num);
                model.inceptweight = new decimal?(num2);
                model.arrivepay = num3;
                model.description = str3;
                model.addpriceladder =new  decimal?(num4);
                model.addweightladder = new decimal?(num5);
                model.boundprice = str4;
                model.isspecial = num6;
                model.isused = num7;
                model.putoutid = num8;
                model.putouttyid = num9;
                model.sort = num10;
                new VELTALIX.Shop.BLL.Deliver().Add(model);
                MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
            }
        }
    }
}
