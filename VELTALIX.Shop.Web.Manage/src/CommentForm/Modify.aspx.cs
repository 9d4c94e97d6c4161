/*
 * Admin edit form for one CommentForm record, which holds two text values (filed, datavalue) and
 * two integer values (type, isrequire). On the first request with an id in the query, ShowInfo
 * copies the stored record into the controls. The save handler checks the modify permission and
 * requires both text fields to be filled and both integer fields to be numeric. It then rebuilds
 * the model from the controls and passes it to Update.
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
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.CommentForm
{
    public partial class Modify : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    this.ShowInfo(id);
                }
            }
        }
		
	private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.CommentForm bll = new VELTALIX.Shop.BLL.CommentForm();
            VELTALIX.Shop.Model.CommentForm model = bll.GetModel(id);
            this.lblid.Text=model.id.ToString();
            this.txtfiled.Text=model.filed;
            this.txtdatavalue.Text=model.datavalue;
            // type and isrequire are shown as integer text, so they can be edited in plain text
            // boxes and parsed back on save.
            this.txttype.Text=model.type.ToString();
            this.txtisrequire.Text=model.isrequire.ToString();
		}

		public void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                CheckPower("评论表单", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // All four checks run before any return, so the message lists every invalid field
            // together.
            string strErr="";
            if(this.txtfiled.Text.Trim().Length==0)
            {
                strErr+="filed不能为空！\\n";	
            }
            if(this.txtdatavalue.Text.Trim().Length==0)
            {
                strErr+="datavalue不能为空！\\n";	
            }
            if(!PageValidate.IsNumber(this.txttype.Text))
            {
                strErr+="type格式错误！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtisrequire.Text))
            {
                strErr+="isrequire格式错误！\\n";	
            }

            if(strErr!="")
            {
                MessageBox.Show(this,strErr);
                return;
            }
			// Each int.Parse below relies on the matching IsNumber check having passed. The id
			// comes from the label that ShowInfo filled, kept across the postback in view state.
			int id=int.Parse(this.lblid.Text);
			string filed=this.txtfiled.Text;
			string datavalue=this.txtdatavalue.Text;
			int type=int.Parse(this.txttype.Text);
			int isrequire=int.Parse(this.txtisrequire.Text);

			// The model is built fresh rather than fetched with GetModel, so only the values set
			// here reach Update.
			VELTALIX.Shop.Model.CommentForm model=new VELTALIX.Shop.Model.CommentForm();
			model.id=id;
			model.filed=filed;
			model.datavalue=datavalue;
			model.type=type;
			model.isrequire=isrequire;

			VELTALIX.Shop.BLL.CommentForm bll=new VELTALIX.Shop.BLL.CommentForm();
			bll.Update(model);
			// After saving, the user goes back to the list page.
			MessageBox.ShowAndRedirect(this,"保存成功！","list.aspx");
        }

		public void btnCancle_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("list.aspx");
		}

}
}
