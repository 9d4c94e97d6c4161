/*
 * Saves a new comment-form field entry after checking the add right and validating the four text
 * boxes, then returns to this page so another entry can be made.
 */
using System;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VELTALIX.Shop.Web.Manage.CommentForm
{
    public class Add : ManagePage
    {
        protected TextBox txtfiled;
        protected TextBox txtdatavalue;
        protected TextBox txttype;
        protected TextBox txtisrequire;
        protected Button btnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("评论表单", "添加");
            }
            catch (Exception ex)
            {
                // Without the add right, the user is sent to the list page and nothing is
                // validated or saved.
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Each failed check appends its own message, so a single MessageBox.Show reports every
            // problem together. The doubled backslash puts the two characters \n into the text.
            string strErr = "";
            if (txtfiled.Text.Trim().Length == 0)
            {
                strErr += "filed不能为空！\\n";
            }
            if (txtdatavalue.Text.Trim().Length == 0)
            {
                strErr += "datavalue不能为空！\\n";
            }
            // The type and isrequire boxes must pass PageValidate.IsNumber before int.Parse below
            // reads them.
            if (!PageValidate.IsNumber(txttype.Text))
            {
                strErr += "type格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtisrequire.Text))
            {
                strErr += "isrequire格式错误！\\n";
            }
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // Emptiness was tested on the trimmed text, but the untrimmed text is what gets
            // stored.
            string filed = txtfiled.Text;
            string datavalue = txtdatavalue.Text;
            int type = int.Parse(txttype.Text);
            int isrequire = int.Parse(txtisrequire.Text);
            VELTALIX.Shop.Model.CommentForm model = new VELTALIX.Shop.Model.CommentForm();
            model.filed = filed;
            model.datavalue = datavalue;
            model.type = type;
            model.isrequire = isrequire;
            VELTALIX.Shop.BLL.CommentForm bll = new VELTALIX.Shop.BLL.CommentForm();
            bll.Add(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            // Leaves for the list page without saving.
            Response.Redirect("list.aspx");
        }
    }
}
