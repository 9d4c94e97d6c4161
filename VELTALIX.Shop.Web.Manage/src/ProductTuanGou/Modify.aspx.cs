/*
 * Edits one ProductTuanGou record in two requests. The first, with an id parameter, loads the
 * model into the form through ShowInfo. btnSave_Click later checks the modify permission and
 * validates each field as a number, decimal, date-time or non-empty text. It then parses the
 * fields into a new model and calls Update before redirecting to list.aspx. The key carries over
 * in lblid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductTuanGou 
{
	public partial class Modify : ManagePage
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{ 
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
				{
					int id = System.Convert.ToInt32(Request.Params["id"]);
					ShowInfo(id);
				}
			}
		}
		private void ShowInfo(int id)
		{
			VELTALIX.Shop.BLL.ProductTuanGou bll = new VELTALIX.Shop.BLL.ProductTuanGou();
			VELTALIX.Shop.Model.ProductTuanGou model = bll.GetModel(id);
			this.lblid.Text = model.id.ToString();
			this.txtproductid.Text = model.productid.ToString();
			this.txtproductName.Text = model.productName;
			// Times are written with DateTime.ToString in the server's current culture, and
			// btnSave_Click reads them back with DateTime.Parse under that same culture.
			this.txtstartime.Text = model.startime.ToString();
			this.txtendtime.Text = model.endtime.ToString();
			this.txtdeposit.Text = model.deposit.ToString();
			this.txtcount.Text = model.count.ToString();
			this.txtdonateintegral.Text = model.donateintegral.ToString();
			this.txtladdercount.Text = model.laddercount;
			this.txtladderPrice.Text = model.ladderPrice;
			this.txtdescription.Text = model.description;
			this.txtputoutid.Text = model.putoutid.ToString();
			
		}
		
		public void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				CheckPower("商品团购", "修改");
			}
			catch (Exception ex)
			{
				// A permission failure only shows the message and stays on the page, whereas a
				// successful save redirects.
				MessageBox.Show(this, ex.Message);
				return;
			}
			string msg = "";
			
			
			if (!PageValidate.IsNumber(txtproductid.Text))
			{
				msg += "商品ID格式错误！\\n";
			}
			if (txtproductName.Text.Trim().Length == 0)
			{
				msg += "商品名称不能为空！\\n";
			}
			// Only the format of each time is checked; the start and end times are not compared
			// with each other.
			if (!PageValidate.IsDateTime(txtstartime.Text))
			{
				msg += "团购开始时间格式错误！\\n";
			}
			if (!PageValidate.IsDateTime(txtendtime.Text))
			{
				msg += "团购结束时间格式错误！\\n";
			}
			// deposit and donateintegral pass IsDecimal and are read with decimal.Parse below;
			// count, productid and putoutid use IsNumber and int.Parse.
			if (!PageValidate.IsDecimal(txtdeposit.Text))
			{
				msg += "保证金格式错误！\\n";
			}
			if (!PageValidate.IsNumber(txtcount.Text))
			{
				msg += "限团数量格式错误！\\n";
			}
			if (!PageValidate.IsDecimal(txtdonateintegral.Text))
			{
				msg += "赠送积分格式错误！\\n";
			}
			// laddercount and ladderPrice only have to be non-blank; their text is stored as
			// typed, with no parsing.
			if (txtladdercount.Text.Trim().Length == 0)
			{
				msg += "购买数量数组不能为空！\\n";
			}
			if (txtladderPrice.Text.Trim().Length == 0)
			{
				msg += "购买数量对应价格数组不能为空！\\n";
			}
			if (txtdescription.Text.Trim().Length == 0)
			{
				msg += "描述不能为空！\\n";
			}
			if (!PageValidate.IsNumber(txtputoutid.Text))
			{
				msg += "发布人ID格式错误！\\n";
			}
			if (msg != "")
			{
				MessageBox.Show(this, msg);
				return;
			}
			int id=int.Parse(this.lblid.Text);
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
			
			
			// Every model field is set from the form, with id taken from lblid as the record key.
			VELTALIX.Shop.Model.ProductTuanGou model = new VELTALIX.Shop.Model.ProductTuanGou();
			model.id=id;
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

			VELTALIX.Shop.BLL.ProductTuanGou bll = new VELTALIX.Shop.BLL.ProductTuanGou();
			bll.Update(model);
			MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
			
		}
		/// <summary>
		/// Returns to the list without saving.
		/// </summary>
		public void btnCancle_Click(object sender, EventArgs e)
		{
			Response.Redirect("list.aspx");
		}
	}
}
