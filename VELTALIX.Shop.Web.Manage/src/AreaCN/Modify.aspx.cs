/*
 * Edits one area record in two requests. The first, with an id parameter, loads the model into the
 * form through ShowInfo. btnSave_Click later checks the modify permission, validates each field,
 * builds a fresh model from the form and passes it to Update before returning to list.aspx. The
 * record key travels from load to save only as the text of lblAreaID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.AreaCN 
{
	public partial class Modify : ManagePage
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{ 
				// Without a non-blank id nothing is loaded and the form keeps its markup defaults.
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
				{
					int AreaID = System.Convert.ToInt32(Request.Params["id"]);
					ShowInfo(AreaID);
				}
			}
		}
		private void ShowInfo(int AreaID)
		{
			VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();
			VELTALIX.Shop.Model.AreaCN model = bll.GetModel(AreaID);
			// Numeric fields are written with ToString so that btnSave_Click can read them back
			// with int.Parse.
			this.lblAreaID.Text = model.AreaID.ToString();
			this.txtParentID.Text = model.ParentID.ToString();
			this.txtAreaState.Text = model.AreaState;
			this.txtAreaStateAB.Text = model.AreaStateAB;
			this.txtAreaCity.Text = model.AreaCity;
			this.txtAreaCode.Text = model.AreaCode;
			this.txtAreaSpellCN.Text = model.AreaSpellCN;
			this.txtzm_code.Text = model.zm_code;
			this.txtAreaRecommend.Text = model.AreaRecommend.ToString();
			
		}
		
		public void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				CheckPower("地区管理", "修改");
			}
			catch (Exception ex)
			{
				MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
				return;
			}
			// Errors are gathered into one message, each ending in the two characters backslash
			// and n rather than a real newline. The save stops while any error is present.
			string msg = "";
			
			
			if (!PageValidate.IsNumber(txtParentID.Text))
			{
				msg += "ParentID格式错误！\\n";
			}
			if (txtAreaState.Text.Trim().Length == 0)
			{
				msg += "AreaState不能为空！\\n";
			}
			if (txtAreaStateAB.Text.Trim().Length == 0)
			{
				msg += "AreaStateAB不能为空！\\n";
			}
			if (txtAreaCity.Text.Trim().Length == 0)
			{
				msg += "AreaCity不能为空！\\n";
			}
			if (txtAreaCode.Text.Trim().Length == 0)
			{
				msg += "AreaCode不能为空！\\n";
			}
			if (txtAreaSpellCN.Text.Trim().Length == 0)
			{
				msg += "AreaSpellCN不能为空！\\n";
			}
			if (txtzm_code.Text.Trim().Length == 0)
			{
				msg += "zm_code不能为空！\\n";
			}
			if (!PageValidate.IsNumber(txtAreaRecommend.Text))
			{
				msg += "AreaRecommend格式错误！\\n";
			}
			if (msg != "")
			{
				MessageBox.Show(this, msg);
				return;
			}
			// ParentID and AreaRecommend passed PageValidate.IsNumber above; AreaID comes from
			// lblAreaID as ShowInfo wrote it.
			int AreaID=int.Parse(this.lblAreaID.Text);
			int ParentID=int.Parse(this.txtParentID.Text);
			string AreaState=this.txtAreaState.Text;
			string AreaStateAB=this.txtAreaStateAB.Text;
			string AreaCity=this.txtAreaCity.Text;
			string AreaCode=this.txtAreaCode.Text;
			string AreaSpellCN=this.txtAreaSpellCN.Text;
			string zm_code=this.txtzm_code.Text;
			int AreaRecommend=int.Parse(this.txtAreaRecommend.Text);
			
			
			// A new model is filled from every form field, so no value is carried over from the
			// stored record except through the form.
			VELTALIX.Shop.Model.AreaCN model = new VELTALIX.Shop.Model.AreaCN();
			model.AreaID=AreaID;
			model.ParentID=ParentID;
			model.AreaState=AreaState;
			model.AreaStateAB=AreaStateAB;
			model.AreaCity=AreaCity;
			model.AreaCode=AreaCode;
			model.AreaSpellCN=AreaSpellCN;
			model.zm_code=zm_code;
			model.AreaRecommend=AreaRecommend;

			VELTALIX.Shop.BLL.AreaCN bll = new VELTALIX.Shop.BLL.AreaCN();
			bll.Update(model);
			MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
			
		}
		/// <summary>
		/// Leaves for the list without saving, and the form contents are dropped.
		/// </summary>
		public void btnCancle_Click(object sender, EventArgs e)
		{
			Response.Redirect("list.aspx");
		}
	}
}
