/*
 * Adds a reply to a comment from four text boxes. btnSave_Click first checks the add right and
 * redirects to list.aspx if the check fails. It then validates every field, collecting all errors
 * into one message. Only when there are no errors does it parse the values, fill the model and
 * pass it to the business layer, then redirect back to add.aspx for another entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.CommentReply
{
    /// <summary>
    /// 评论回复表管理-新增
    /// </summary>
    public class Add : ManagePage
    {
        protected TextBox txtcommentid;
        protected TextBox txtuid;
        protected TextBox txtcontent;
        protected TextBox txtreplytime;
        protected Button btnSave;
        protected Button btnCancel;

        //主页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 按钮[保存]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The permission check throws on failure; the return after the redirect keeps the save
            // from running.
            try
            {
                CheckPower("评论回复", "添加");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Errors accumulate so the user sees every bad field at once; each message ends with a
            // literal backslash-n sequence rather than a newline character.
            string strErr = "";
            if (!PageValidate.IsNumber(txtcommentid.Text))
            {
                strErr += "commentid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtuid.Text))
            {
                strErr += "uid格式错误！\\n";
            }
            if (this.txtcontent.Text.Trim().Length == 0)
            {
                strErr += "content不能为空！\\n";
            }
            if (!PageValidate.IsDateTime(txtreplytime.Text))
            {
                strErr += "replytime格式错误！\\n";
            }
            
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // Parsing happens only after validation has passed, so these are the values
            // PageValidate accepted as a number or a date.
            int commentid = int.Parse(this.txtcommentid.Text);
            int uid = int.Parse(this.txtuid.Text);
            string content = this.txtcontent.Text;
            DateTime replytime = DateTime.Parse(this.txtreplytime.Text);
            
            VELTALIX.Shop.Model.CommentReply model = new VELTALIX.Shop.Model.CommentReply();
            model.commentid = commentid;
            model.uid = uid;
            model.content = content;
            model.replytime = replytime;
            
            VELTALIX.Shop.BLL.CommentReply bll = new VELTALIX.Shop.BLL.CommentReply();
            bll.Add(model);
            // Redirects to add.aspx rather than to the list so another reply can be entered
            // straight away.
            MessageBox.ShowAndRedirect(this, "保存成功！", "add.aspx");
        }

        /// <summary>
        /// 按钮[取消]
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }
    }
}
