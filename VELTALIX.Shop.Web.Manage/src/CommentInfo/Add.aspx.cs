/*
 * Creates a product comment record from a data-entry form. Saving first checks the add permission
 * and redirects to the list on failure. It then validates all thirteen inputs in one pass,
 * collecting every message so the user sees all problems at once. Only when no message was
 * collected are the texts parsed into typed values, copied into a new comment model and handed to
 * the business layer. The browser is then sent back to a fresh add form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Common;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Model;
namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
    public partial class Add : ManagePage
    {
        protected TextBox txttype;
        protected TextBox txtusername;
        protected TextBox txtuid;
        protected TextBox txtisreguser;
        protected TextBox txtgrade;
        protected TextBox txttitle;
        protected TextBox txttag;
        protected TextBox txtcontentlist;
        protected TextBox txtcommenttime;
        protected TextBox txtcommentid;
        protected TextBox txtagainstnum;
        protected TextBox txtsupportnum;
        protected TextBox txtflowernum;
        protected Button btnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission is checked before any input is read, so a refused user never reaches
                // validation.
                CheckPower("商品评论", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // The C# literal "\\n" puts a backslash and an n into the text, not a newline
            // character; the message box receives them exactly as written.
            string strerr = "";
            if (!PageValidate.IsNumber(txttype.Text))
            {
                strerr += "type格式错误！\\n";
            }
            if (txtusername.Text.Trim().Length == 0)
            {
                strerr += "username不能为空！\\n";
            }
            if (!PageValidate.IsNumber(txtuid.Text))
            {
                strerr += "uid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtisreguser.Text))
            {
                strerr += "isreguser格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtgrade.Text))
            {
                strerr += "grade格式错误！\\n";
            }
            if (txttitle.Text.Trim().Length == 0)
            {
                strerr += "title不能为空！\\n";
            }
            if (txttag.Text.Trim().Length == 0)
            {
                strerr += "tag不能为空！\\n";
            }
            if (txtcontentlist.Text.Trim().Length == 0)
            {
                strerr += "contentlist不能为空！\\n";
            }
            if (!PageValidate.IsDateTime(txtcommenttime.Text))
            {
                strerr += "commenttime格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtcommentid.Text))
            {
                strerr += "commentid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtagainstnum.Text))
            {
                strerr += "againstnum格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtsupportnum.Text))
            {
                strerr += "supportnum格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtflowernum.Text))
            {
                strerr += "flowernum格式错误！\\n";
            }

            // Any collected message stops the save, so the parses below run only on inputs that
            // passed the checks above.
            if (strerr != "")
            {
                MessageBox.Show(this, strerr);
                return;
            }
            // Each numeric field is parsed only after its own IsNumber check above; text fields
            // are stored untrimmed even though emptiness was tested on the trimmed value.
            int type = int.Parse(this.txttype.Text);
            string username = this.txtusername.Text;
            int uid = int.Parse(this.txtuid.Text);
            int isreguser = int.Parse(this.txtisreguser.Text);
            int grade = int.Parse(this.txtgrade.Text);
            string title = this.txttitle.Text;
            string tag = this.txttag.Text;
            string contentlist = this.txtcontentlist.Text;
            // DateTime.Parse uses the server's current culture, so the accepted layout of
            // commenttime follows that culture.
            DateTime commenttime = DateTime.Parse(this.txtcommenttime.Text);
            int commentid = int.Parse(this.txtcommentid.Text);
            int againstnum = int.Parse(this.txtagainstnum.Text);
            int supportnum = int.Parse(this.txtsupportnum.Text);
            int flowernum = int.Parse(this.txtflowernum.Text);

            Model.CommentInfo model = new Model.CommentInfo();
            model.type = type;
            model.username = username;
            model.uid = uid;
            model.isreguser = isreguser;
            model.grade = grade;
            model.title = title;
            model.tag = tag;
            model.contentlist = contentlist;
            model.commenttime = commenttime;
            model.commentid = commentid;
            model.againstnum = againstnum;
            model.supportnum = supportnum;
            model.flowernum = flowernum;


            VELTALIX.Shop.BLL.CommentInfo bll = new VELTALIX.Shop.BLL.CommentInfo();
            bll.Add(model);
            // Redirecting to add.aspx rather than the list leaves the user on an empty form, ready
            // for the next entry.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");


        }
        /// <summary>
        /// Cancel returns to the list without saving or checking permission.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
