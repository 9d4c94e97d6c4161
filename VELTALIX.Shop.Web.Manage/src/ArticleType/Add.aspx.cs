/*
 * Admin form code-behind that creates an article type from a name and a numeric parent ID. Saving
 * checks the add permission first, then validates both fields, builds a model and passes it to the
 * business layer's Add, while cancel goes back to the list page.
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
    public partial class Add : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

	protected void btnSave_Click(object sender, EventArgs e)
        {
            // A failed permission check arrives as an exception. Its message is shown and the user
            // is sent to the list page before any input is read.
            try
            {
                CheckPower("文章类型", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Errors from every check are collected into one string, so a single message reports
            // all problems at once.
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

			string TypeName=this.txtTypeName.Text;
			// Parsing relies on the IsNumber check above having passed. The name is stored
			// untrimmed, even though its emptiness was judged on the trimmed text.
			int ParentID=int.Parse(this.txtParentID.Text);

			VELTALIX.Shop.Model.ArticleType model=new VELTALIX.Shop.Model.ArticleType();
			model.TypeName=TypeName;
			model.ParentID=ParentID;

			VELTALIX.Shop.BLL.ArticleType bll=new VELTALIX.Shop.BLL.ArticleType();
			bll.Add(model);
            // After a save the user returns to the add page, ready for another entry.
            MessageBox.ShowAndRedirect(this,"保存成功！","add.aspx");
        }

		public void btnCancle_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("list.aspx");
		}

}
}
