/*
 * Edits an existing comment reply. On the first request, the reply id from the query string or
 * form loads the record, filling a label with its id and text boxes with its other fields. On
 * save, the edit permission is checked and the editable fields are validated together. A new model
 * is built from the label's id and the boxes' values and passed to the business layer's Update,
 * and the user is returned to the list.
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
namespace VELTALIX.Shop.Web.Manage.CommentReply
{
    public partial class Modify : ManagePage
    {
        protected Label lblrid;
        protected TextBox txtcommentid;
        protected TextBox txtuid;
        protected TextBox txtcontent;
        protected TextBox txtreplytime;
        protected Button btnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    // A non-numeric id makes Convert.ToInt32 throw; a blank or missing id leaves
                    // the form empty.
                    int rid = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(rid);

                }
            }
        }

        //显示数据..
        private void ShowInfo(int rid)
        {
            VELTALIX.Shop.BLL.CommentReply bll = new VELTALIX.Shop.BLL.CommentReply();
            Model.CommentReply model = bll.GetModel(rid);
            // The id sits in a label, not a text box, so it can't be edited; its text is carried
            // across the postback in view state and identifies the row on save.
            lblrid.Text = model.rid.ToString();
            txtcommentid.Text = model.commentid.ToString();
            txtuid.Text = model.uid.ToString();
            txtcontent.Text = model.content;
            // replytime is written in the server culture's default DateTime format, which the save
            // path reads back with DateTime.Parse in the same culture.
            txtreplytime.Text = model.replytime.ToString();

        }

        /// <summary>
        /// Validation runs only after the edit permission check succeeds; a refusal sends the user
        /// to the list.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPower("评论回复", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            string strerr = "";
            if (!PageValidate.IsNumber(txtcommentid.Text))
            {
                strerr += "commentid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(txtuid.Text))
            {
                strerr += "uid格式错误！\\n";
            }
            if (txtcontent.Text.Trim().Length == 0)
            {
                strerr += "content不能为空！\\n";
            }
            if (!PageValidate.IsDateTime(txtreplytime.Text))
            {
                strerr += "replytime格式错误！\\n";
            }

            if (strerr != "")
            {
                MessageBox.Show(this, strerr);
                return;
            }
            int rid = int.Parse(this.lblrid.Text);
            int commentid = int.Parse(this.txtcommentid.Text);
            int uid = int.Parse(this.txtuid.Text);
            string content = this.txtcontent.Text;
            DateTime replytime = DateTime.Parse(this.txtreplytime.Text);
            Model.CommentReply model = new Model.CommentReply();
            model.rid = rid;
            model.commentid = commentid;
            model.uid = uid;
            model.content = content;
            model.replytime = replytime;


            VELTALIX.Shop.BLL.CommentReply bll = new VELTALIX.Shop.BLL.CommentReply();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");


        }

        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }

    }
}
