/*
 * Admin edit form for one article type. The first request that carries an id query value loads the
 * record into the label and text boxes. On save, the permission check, validation and parsing
 * follow the add form, and the ID is read back from the label so the update targets the record
 * originally shown.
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

namespace VELTALIX.Shop.Web.Manage.ArticleType
{
    public partial class Modify : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are filled only on the first request, so postbacks don't overwrite what the
            // user typed before saving.
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    // Convert.ToInt32 throws on non-numeric id text. With no id, or an id that is
                    // blank after trimming, nothing is loaded.
                    int ID = Convert.ToInt32(Request.Params["id"]);
                    this.ShowInfo(ID);
                }
            }
        }
		
	private void ShowInfo(int ID)
        {
            VELTALIX.Shop.BLL.ArticleType bll = new VELTALIX.Shop.BLL.ArticleType();
            VELTALIX.Shop.Model.ArticleType model = bll.GetModel(ID);
            this.lblID.Text=model.ID.ToString();
            this.txtTypeName.Text=model.TypeName;
            this.txtParentID.Text=model.ParentID.ToString();
		}

		public void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                CheckPower("文章类型", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strErr="";
            if(this.txtTypeName.Text.Trim().Length==0)
            {
                strErr+="类型名称不能为空！\\n";	
            }
            if(!PageValidate.IsNumber(this.txtParentID.Text))
            {
                strErr+="类型父ID格式错误！\\n";	
            }

            if(strErr!="")
            {
                MessageBox.Show(this,strErr);
                return;
            }
			// The label's text is kept in view state across the postback, so it still holds the ID
			// that ShowInfo loaded.
			int ID=int.Parse(this.lblID.Text);
			string TypeName=this.txtTypeName.Text;
			int ParentID=int.Parse(this.txtParentID.Text);

			VELTALIX.Shop.Model.ArticleType model=new VELTALIX.Shop.Model.ArticleType();
			model.ID=ID;
			model.TypeName=TypeName;
			model.ParentID=ParentID;

			VELTALIX.Shop.BLL.ArticleType bll=new VELTALIX.Shop.BLL.ArticleType();
			bll.Update(model);
			// Unlike the add form, a successful update returns to the list page.
			MessageBox.ShowAndRedirect(this,"保存成功！","list.aspx");
        }

		public void btnCancle_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("list.aspx");
		}

}
}
