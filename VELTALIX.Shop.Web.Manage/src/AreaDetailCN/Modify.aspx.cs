/*
 * Edits one area detail record. The first load fills four text boxes from the business layer. The
 * save button checks permission, requires every field and writes a model built from the boxes back
 * through Update. Both a successful save and cancel return to list.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.AreaDetailCN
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
			// Filling the boxes only on the first request stops the user's typed edits being
			// overwritten on postback.
			if (!Page.IsPostBack)
			{
				ShowInfo();
			}
		}

		#endregion

		#region Method - ShowInfo

		/// <summary>
		/// ShowInfo
		/// </summary>
		private void ShowInfo()
		{
			VELTALIX.Shop.BLL.AreaDetailCN bll = new VELTALIX.Shop.BLL.AreaDetailCN();
			// GetModel takes no argument here, so nothing from the request selects the record.
			VELTALIX.Shop.Model.AreaDetailCN model = bll.GetModel();
			
			txtAreaCode.Text = model.AreaCode;
			txtAreaName.Text = model.AreaName;
			txtParentCode.Text = model.ParentCode;
			txtQuickCode.Text = model.QuickCode;
			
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
				// A failed permission check throws, and the user goes back to the list before any
				// validation runs.
				CheckPower("地区明细", "修改");
			}
			catch (Exception ex)
			{
				MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
				return;
			}
			string strErr = "";
			if (this.txtAreaCode.Text.Trim().Length == 0)
			{
				// Errors build up so every empty field is reported at once; \\n is a backslash and
				// an n in the C# string, not a line break.
				strErr += "AreaCode不能为空！\\n";	
			}
			if (this.txtAreaName.Text.Trim().Length == 0)
			{
				strErr += "AreaName不能为空！\\n";	
			}
			if (this.txtParentCode.Text.Trim().Length == 0)
			{
				strErr += "ParentCode不能为空！\\n";	
			}
			if (this.txtQuickCode.Text.Trim().Length == 0)
			{
				strErr += "QuickCode不能为空！\\n";	
			}
		
			if (strErr != "")
			{
				MessageBox.Show(this, strErr);
			}
			else
			{
				string AreaCode = this.txtAreaCode.Text;
				string AreaName = this.txtAreaName.Text;
				string ParentCode = this.txtParentCode.Text;
				string QuickCode = this.txtQuickCode.Text;
			
				// The model carries only the four text box values; nothing else from the loaded
				// record is copied.
				VELTALIX.Shop.Model.AreaDetailCN model = new VELTALIX.Shop.Model.AreaDetailCN();
				
				model.AreaCode = AreaCode;
				model.AreaName = AreaName;
				model.ParentCode = ParentCode;
				model.QuickCode = QuickCode;
			
				VELTALIX.Shop.BLL.AreaDetailCN bll = new VELTALIX.Shop.BLL.AreaDetailCN();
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
