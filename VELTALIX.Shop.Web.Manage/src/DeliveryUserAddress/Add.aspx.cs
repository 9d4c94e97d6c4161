/*
 * Adds a delivery address record from ten text boxes. btnSave_Click first checks the "add"
 * permission, then validates every field and collects all the error messages into one string. If
 * any check failed it shows that string and stops; otherwise it parses the numeric fields, fills a
 * model and passes it to the business layer. The cancel handler returns to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.Model;

namespace VELTALIX.Shop.Web.Manage.DeliveryUserAddress
{
	public class Add : ManagePage
	{
		protected System.Web.UI.WebControls.TextBox txtUserID;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtAreaCode;
		protected System.Web.UI.WebControls.TextBox txtAreaCodeInfo;
		protected System.Web.UI.WebControls.TextBox txtPhone;
		protected System.Web.UI.WebControls.TextBox txtMobile;
		protected System.Web.UI.WebControls.TextBox txtDefault;
		protected System.Web.UI.WebControls.TextBox txtCommMemo;
		protected System.Web.UI.WebControls.TextBox txtCommFlag;
		protected System.Web.UI.WebControls.TextBox txtCommVet;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;

		/// <summary>
		/// Nothing is prepared on load, so the form always opens blank.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}
		
		protected void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// The permission check comes before validation; if it fails, the message is shown
				// with a redirect to the list and nothing is saved.
				CheckPower("收货地址", "添加");
			}
			catch (Exception ex)
			{
				MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
				return;
			}
							// Errors are gathered rather than reported one at a time, so one
							// message box lists every bad field.
							string strErr="";
					// UserID, Default and CommFlag are checked with PageValidate.IsNumber. Every
					// other field is only required to be non-blank after trimming.
					if(!PageValidate.IsNumber(txtUserID.Text))
					{
						strErr+="UserID格式错误！\\n";	
					}
					if(txtUserName.Text.Trim().Length==0)
					{
						strErr+="UserName不能为空！\\n";	
					}
					if(txtAreaCode.Text.Trim().Length==0)
					{
						strErr+="AreaCode不能为空！\\n";	
					}
					if(txtAreaCodeInfo.Text.Trim().Length==0)
					{
						strErr+="AreaCodeInfo不能为空！\\n";	
					}
					if(txtPhone.Text.Trim().Length==0)
					{
						strErr+="Phone不能为空！\\n";	
					}
					if(txtMobile.Text.Trim().Length==0)
					{
						strErr+="Mobile不能为空！\\n";	
					}
					if(!PageValidate.IsNumber(txtDefault.Text))
					{
						strErr+="Default格式错误！\\n";	
					}
					if(txtCommMemo.Text.Trim().Length==0)
					{
						strErr+="CommMemo不能为空！\\n";	
					}
					if(!PageValidate.IsNumber(txtCommFlag.Text))
					{
						strErr+="CommFlag格式错误！\\n";	
					}
					if(txtCommVet.Text.Trim().Length==0)
					{
						strErr+="CommVet不能为空！\\n";	
					}
					

					

					 
					 
						// Any collected message blocks the save.
						if(strErr!="")
						{
							MessageBox.Show(this,strErr);
							return;
						}
						
						// The numeric fields are parsed only after validation has passed.
						int   UserID=int.Parse(this.txtUserID.Text);
						// The text values are stored as typed, untrimmed, even though the blank
						// checks used trimmed text.
						string   UserName=this.txtUserName.Text;
						string   AreaCode=this.txtAreaCode.Text;
						string   AreaCodeInfo=this.txtAreaCodeInfo.Text;
						string   Phone=this.txtPhone.Text;
						string   Mobile=this.txtMobile.Text;
						int   Default=int.Parse(this.txtDefault.Text);
						string   CommMemo=this.txtCommMemo.Text;
						int   CommFlag=int.Parse(this.txtCommFlag.Text);
						string   CommVet=this.txtCommVet.Text;
	
						VELTALIX.Shop.Model.DeliveryUserAddress modelDeliveryUserAddress=new VELTALIX.Shop.Model.DeliveryUserAddress();
						

						modelDeliveryUserAddress.UserID=UserID;
						modelDeliveryUserAddress.UserName=UserName;
						modelDeliveryUserAddress.AreaCode=AreaCode;
						modelDeliveryUserAddress.AreaCodeInfo=AreaCodeInfo;
						modelDeliveryUserAddress.Phone=Phone;
						modelDeliveryUserAddress.Mobile=Mobile;
						modelDeliveryUserAddress.Default=Default;
						modelDeliveryUserAddress.CommMemo=CommMemo;
						modelDeliveryUserAddress.CommFlag=CommFlag;
						modelDeliveryUserAddress.CommVet=CommVet;
	
						VELTALIX.Shop.BLL.DeliveryUserAddress bllDeliveryUserAddress=new VELTALIX.Shop.BLL.DeliveryUserAddress();
						bllDeliveryUserAddress.Add(modelDeliveryUserAddress);

                        // Redirecting back to add.aspx gives an empty form for the next entry.
                        MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
		}
		
		/// <summary>
		/// Leaves without saving and returns to the list page.
		/// </summary>
		public void btnCancle_Click(object sender,EventArgs e)
		{
			Response.Redirect("list.aspx");
		}
	}
}
