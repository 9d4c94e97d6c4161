/*
 * Edits one product property. The first load with an id fills a label and six text boxes. Saving
 * checks modify permission, validates the fields and writes a model built from them through
 * Update. The record id round-trips in lblid, so the save uses the id shown on the first load
 * rather than the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.ProductProperty
{
	public partial class Modify : ManagePage
	{

		#region Method - Page_Load

		/// <summary>
		/// Page_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// Without a non-blank id nothing is loaded and lblid stays empty.
				if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
				{
					int id = Convert.ToInt32(Request.Params["id"]);
					ShowInfo(id);
				}
			}
		}

		#endregion

		#region Method - ShowInfo

		/// <summary>
		/// ShowInfo
		/// </summary>
		private void ShowInfo(int id)
		{
			VELTALIX.Shop.BLL.ProductProperty bll = new VELTALIX.Shop.BLL.ProductProperty();
			VELTALIX.Shop.Model.ProductProperty model = bll.GetModel(id);
			
			// Label text persists in view state, which is how btnSave_Click gets the id back.
			lblid.Text = model.id.ToString();
			txtcid.Text = model.cid;
			txtfiled.Text = model.filed;
			txtdatavalue.Text = model.datavalue;
			txttype.Text = model.type.ToString();
			txtisrequire.Text = model.isrequire.ToString();
			txtsort.Text = model.sort.ToString();
			
		}

		#endregion

		#region Method - btnSave_Click

		/// <summary>
		/// btnSave_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				CheckPower("商品属性", "修改");
			}
			catch (Exception ex)
			{
				// Unlike the delete pages, a failed permission check only shows the message and
				// stays on this page.
				MessageBox.Show(this, ex.Message);
				return;
			}
			string strErr = "";
			if (this.txtcid.Text.Trim().Length == 0)
			{
				strErr += "所属商品分类不能为空！\\n";	
			}
			if (this.txtfiled.Text.Trim().Length == 0)
			{
				strErr += "字段不能为空！\\n";	
			}
			if (this.txtdatavalue.Text.Trim().Length == 0)
			{
				strErr += "数据值不能为空！\\n";	
			}
			// The three numeric fields are checked here so that the int.Parse calls below receive
			// text PageValidate.IsNumber accepted.
			if (!PageValidate.IsNumber(txttype.Text))
			{
				strErr += "类型(1下拉列表、2单选、3多格式错误！\\n";	
			}
			if (!PageValidate.IsNumber(txtisrequire.Text))
			{
				strErr += "是否必填格式错误！\\n";	
			}
			if (!PageValidate.IsNumber(txtsort.Text))
			{
				strErr += "排序格式错误！\\n";	
			}
		
			// All messages are shown together, and nothing is saved while any remain.
			if (strErr != "")
			{
				MessageBox.Show(this, strErr);
			}
			else
			{
				int id =int.Parse(this.lblid.Text);
				string cid = this.txtcid.Text;
				string filed = this.txtfiled.Text;
				string datavalue = this.txtdatavalue.Text;
				int type =int.Parse(this.txttype.Text);
				int isrequire =int.Parse(this.txtisrequire.Text);
				int sort =int.Parse(this.txtsort.Text);
			
				// A fresh model holds only the seven edited values.
				VELTALIX.Shop.Model.ProductProperty model = new VELTALIX.Shop.Model.ProductProperty();
				
				model.id = id;
				model.cid = cid;
				model.filed = filed;
				model.datavalue = datavalue;
				model.type = type;
				model.isrequire = isrequire;
				model.sort = sort;
			
				VELTALIX.Shop.BLL.ProductProperty bll = new VELTALIX.Shop.BLL.ProductProperty();
				bll.Update(model);
				MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
			}
		}

		#endregion

		#region Method - btnCancle_Click

		/// <summary>
		/// btnCancle_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnCancle_Click(object sender, EventArgs e)
		{
			Response.Redirect("list.aspx");
		}

		#endregion

	}
}
