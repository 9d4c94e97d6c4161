/*
 * Edit form for one delivery-area fee record. On first load, ShowInfo fills every field from the
 * record named by the request's id, and lblId keeps that id for the postback. btnSave_Click checks
 * modify permission, validates every field into one combined message, and then parses the text
 * into a new model that it passes to Update before returning to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.DeliveryAreaSet
{
	/// <summary>
	/// DeliveryAreaSet
	/// </summary>
	public partial class Modify : ManagePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// Without an id, nothing is loaded and the form keeps its markup defaults.
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
				{
					int Id = Convert.ToInt32(Request.Params["id"]);
					ShowInfo(Id);
				}
			}
		}
		
	private void ShowInfo(int Id)
	{
		VELTALIX.Shop.BLL.DeliveryAreaSet bll=new VELTALIX.Shop.BLL.DeliveryAreaSet();
		VELTALIX.Shop.Model.DeliveryAreaSet model=bll.GetModel(Id);
		// btnSave_Click parses this label back as the id, so the save targets the record shown
		// here.
		this.lblId.Text=model.Id.ToString();
		this.txtDeliveryMode.Text=model.DeliveryMode.ToString();
		this.txtAreaName.Text=model.AreaName;
		this.txtAreaId.Text=model.AreaId;
		this.txtBasicFees.Text=model.BasicFees.ToString();
		this.txtFreeAmount.Text=model.FreeAmount.ToString();
		this.txtCODPayFees.Text=model.CODPayFees.ToString();
		this.txtFeesCalculationWay.Text=model.FeesCalculationWay.ToString();
		this.txtSingleProductFees.Text=model.SingleProductFees.ToString();
		this.txtOverweight.Text=model.Overweight.ToString();
		this.txtPackagingCosts.Text=model.PackagingCosts.ToString();
		this.txtputouttyid.Text=model.putouttyid.ToString();
		this.txtputoutid.Text=model.putoutid.ToString();
		this.txtOverweight2.Text=model.Overweight2.ToString();

	}

	public void btnSave_Click(object sender, EventArgs e)
	{
		try
		{
			// Permission is checked before validation, so a user without rights never sees field
			// errors.
			CheckPower("配送地区费用", "修改");
		}
		catch (Exception ex)
		{
			MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
			return;
		}
		// Errors accumulate so that one alert lists them all. Each message ends with a backslash
		// followed by n, not a newline character.
		string strErr="";
		// For example, an empty DeliveryMode and an empty AreaName both add their messages, and
		// the alert shows both.
		if(!PageValidate.IsNumber(this.txtDeliveryMode.Text))
		{ 
			strErr+="DeliveryMode格式错误！\\n";	
		}
		if(this.txtAreaName.Text.Trim().Length==0)
		{
			strErr+="AreaName不能为空！\\n";	
		}
		if(this.txtAreaId.Text.Trim().Length==0)
		{
			strErr+="AreaId不能为空！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtBasicFees.Text))
		{ 
			strErr+="BasicFees格式错误！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtFreeAmount.Text))
		{ 
			strErr+="FreeAmount格式错误！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtCODPayFees.Text))
		{ 
			strErr+="CODPayFees格式错误！\\n";	
		}
		if(!PageValidate.IsNumber(this.txtFeesCalculationWay.Text))
		{ 
			strErr+="FeesCalculationWay格式错误！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtSingleProductFees.Text))
		{ 
			strErr+="SingleProductFees格式错误！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtOverweight.Text))
		{ 
			strErr+="Overweight格式错误！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtPackagingCosts.Text))
		{ 
			strErr+="PackagingCosts格式错误！\\n";	
		}
		if(!PageValidate.IsNumber(this.txtputouttyid.Text))
		{ 
			strErr+="putouttyid格式错误！\\n";	
		}
		if(!PageValidate.IsNumber(this.txtputoutid.Text))
		{ 
			strErr+="putoutid格式错误！\\n";	
		}
		if(!PageValidate.IsDecimal(this.txtOverweight2.Text))
		{ 
			strErr+="Overweight2格式错误！\\n";	
		}
		
		// Any message at all blocks the save, so the parsing below only runs on text that passed
		// these checks.
		if(strErr!="")
		{
			MessageBox.Show(this,strErr);
			return;
		}
		
		
		// AreaName and AreaId are stored untrimmed, even though their emptiness checks trimmed
		// them.
		int Id=int.Parse(this.lblId.Text); 
		int DeliveryMode=int.Parse(this.txtDeliveryMode.Text); 
		string AreaName=this.txtAreaName.Text;
		string AreaId=this.txtAreaId.Text;
		decimal BasicFees=decimal.Parse(this.txtBasicFees.Text); 
		decimal FreeAmount=decimal.Parse(this.txtFreeAmount.Text); 
		decimal CODPayFees=decimal.Parse(this.txtCODPayFees.Text); 
		int FeesCalculationWay=int.Parse(this.txtFeesCalculationWay.Text); 
		decimal SingleProductFees=decimal.Parse(this.txtSingleProductFees.Text); 
		decimal Overweight=decimal.Parse(this.txtOverweight.Text); 
		decimal PackagingCosts=decimal.Parse(this.txtPackagingCosts.Text); 
		int putouttyid=int.Parse(this.txtputouttyid.Text); 
		int putoutid=int.Parse(this.txtputoutid.Text); 
		decimal Overweight2=decimal.Parse(this.txtOverweight2.Text); 

		// A new model is built and every column is set from the form, so no value comes from the
		// stored record.
		VELTALIX.Shop.Model.DeliveryAreaSet model=new VELTALIX.Shop.Model.DeliveryAreaSet();
		model.Id=Id;
		model.DeliveryMode=DeliveryMode;
		model.AreaName=AreaName;
		model.AreaId=AreaId;
		model.BasicFees=BasicFees;
		model.FreeAmount=FreeAmount;
		model.CODPayFees=CODPayFees;
		model.FeesCalculationWay=FeesCalculationWay;
		model.SingleProductFees=SingleProductFees;
		model.Overweight=Overweight;
		model.PackagingCosts=PackagingCosts;
		model.putouttyid=putouttyid;
		model.putoutid=putoutid;
		model.Overweight2=Overweight2;

		VELTALIX.Shop.BLL.DeliveryAreaSet bll=new VELTALIX.Shop.BLL.DeliveryAreaSet();
		bll.Update(model);
		MessageBox.ShowAndRedirect(this,"保存成功！", "list.aspx");

	}

	/// <summary>
	/// Returns to the list without saving anything.
	/// </summary>
	public void btnCancle_Click(object sender, EventArgs e)
	{
		Response.Redirect("list.aspx");
	}

  
	}
}
