/*
 * Admin form that creates a ProductTuanGou record from eleven text boxes. Saving checks the add
 * permission, then validates each box against its target type: whole number, date-time, decimal or
 * non-empty text. Only when every check passes are the values parsed into a model and handed to
 * the business layer's Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
using Web.Shop.Data;
using DeathWebControls;
using VELTALIX.Shop.Common;


namespace VELTALIX.Shop.Web.Manage.ProductTuanGou
{
    public partial class Add : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

	protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("商品团购", "添加");
            }
            catch (Exception ex)
            {
                // Unlike the other pages here, a denied permission only shows the message. The
                // user stays on this page with the typed input intact.
                MessageBox.Show(this, ex.Message);
                return;
            }
            // Every check appends to this string instead of returning early, so one message lists
            // all failing fields.
            string strErr="";
            if(!PageValidate.IsNumber(this.txtproductid.Text))
            {
                strErr+="商品ID格式错误！\\n";	
            }
            if(this.txtproductName.Text.Trim().Length==0)
            {
                strErr+="商品名称不能为空！\\n";	
            }
            // The start and end values are each checked only for date-time format, one after the
            // other.
            if(!PageValidate.IsDateTime(this.txtstartime.Text))
            {
                strErr+="团购开始时间格式错误！\\n";	
            }
            if(!PageValidate.IsDateTime(this.txtendtime.Text))
            {
                strErr+="团购结束时间格式错误！\\n";	
            }
            // deposit must pass the decimal check and is stored as a decimal.
            if(!PageValidate.IsDecimal(this.txtdeposit.Text))
            {
                strErr+="保证金格式错误！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtcount.Text))
            {
                strErr+="限团数量格式错误！\\n";	
            }
            // donateintegral is validated and parsed as a decimal, not an integer.
            if(!PageValidate.IsDecimal(this.txtdonateintegral.Text))
            {
                strErr+="赠送积分格式错误！\\n";	
            }
            // laddercount and ladderPrice are kept as raw strings. Only emptiness is checked, and
            // their content is passed through unparsed.
            if(this.txtladdercount.Text.Trim().Length==0)
            {
                strErr+="购买数量数组不能为空！\\n";	
            }
            if(this.txtladderPrice.Text.Trim().Length==0)
            {
                strErr+="购买数量对应价格数组不能为空！\\n";	
            }
            if(this.txtdescription.Text.Trim().Length==0)
            {
                strErr+="描述不能为空！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtputoutid.Text))
            {
                strErr+="发布人ID格式错误！\\n";	
            }

            // Any collected message stops the save before parsing, so none of the Parse calls
            // below sees input that failed its check.
            if(strErr!="")
            {
                MessageBox.Show(this,strErr);
                return;
            }

			// Each Parse below relies on the matching PageValidate check having passed. The string
			// fields are stored untrimmed.
			int productid=int.Parse(this.txtproductid.Text);
			string productName=this.txtproductName.Text;
			DateTime startime=DateTime.Parse(this.txtstartime.Text);
			DateTime endtime=DateTime.Parse(this.txtendtime.Text);
			decimal deposit=decimal.Parse(this.txtdeposit.Text);
			int count=int.Parse(this.txtcount.Text);
			decimal donateintegral=decimal.Parse(this.txtdonateintegral.Text);
			string laddercount=this.txtladdercount.Text;
			string ladderPrice=this.txtladderPrice.Text;
			string description=this.txtdescription.Text;
			int putoutid=int.Parse(this.txtputoutid.Text);

			VELTALIX.Shop.Model.ProductTuanGou model=new VELTALIX.Shop.Model.ProductTuanGou();
			model.productid=productid;
			model.productName=productName;
			model.startime=startime;
			model.endtime=endtime;
			model.deposit=deposit;
			model.count=count;
			model.donateintegral=donateintegral;
			model.laddercount=laddercount;
			model.ladderPrice=ladderPrice;
			model.description=description;
			model.putoutid=putoutid;

			VELTALIX.Shop.BLL.ProductTuanGou bll=new VELTALIX.Shop.BLL.ProductTuanGou();
			bll.Add(model);
            // A successful save returns to the add page for the next entry.
            MessageBox.ShowAndRedirect(this,"保存成功！","add.aspx");
        }

		public void btnCancle_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("list.aspx");
		}

}
}
