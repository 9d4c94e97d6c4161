/*
 * Edits one comment record in the admin area. On first load, Page_Load reads the numeric id from
 * the request and ShowInfo copies every field of that record into the form, keeping the id in
 * lblid so it survives postbacks. btnSave_Click checks the edit permission and validates every
 * text box. It then rebuilds a full model from the form, passes it to the business layer's Update,
 * and returns to list.aspx. btnCancle_Click only goes back to the list.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.CommentInfo
{
    public partial class Modify : ManagePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Data loads only when the id is present and not blank; otherwise the form stays
                // empty. The load runs only on the first request, because on postback the text
                // boxes already hold the user's edits and reloading would overwrite them.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }

        #region  ShowInfo
        /// <summary>
        /// Fills each control from the record's values through ToString. Numbers and the comment
        /// time therefore appear in the server's default text format, which is the same form the
        /// save handler later validates and parses back.
        /// </summary>
        private void ShowInfo(int id)
        {
            VELTALIX.Shop.BLL.CommentInfo bll = new VELTALIX.Shop.BLL.CommentInfo();
            VELTALIX.Shop.Model.CommentInfo model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.txttype.Text = model.type.ToString();
            this.txtusername.Text = model.username;
            this.txtuid.Text = model.uid.ToString();
            this.txtisreguser.Text = model.isreguser.ToString();
            this.txtgrade.Text = model.grade.ToString();
            this.txttitle.Text = model.title;
            this.txttag.Text = model.tag;
            this.txtcontentlist.Text = model.contentlist;
            this.txtcommenttime.Text = model.commenttime.ToString();
            this.txtcommentid.Text = model.commentid.ToString();
            this.txtagainstnum.Text = model.againstnum.ToString();
            this.txtsupportnum.Text = model.supportnum.ToString();
            this.txtflowernum.Text = model.flowernum.ToString();

        }
        #endregion

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckPower reports a denied permission by throwing. The message is shown and the
                // user is sent back to the list without saving.
                CheckPower("商品评论", "修改");
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "list.aspx");
                return;
            }
            // Every failed check appends its own message, so the user sees all problems in one
            // prompt. The doubled backslash puts the two characters \ and n into the text rather
            // than a real newline.
            string strErr = "";
            if (!PageValidate.IsNumber(this.txttype.Text))
            {
                strErr += "type格式错误！\\n";
            }
            if (this.txtusername.Text.Trim().Length == 0)
            {
                strErr += "username不能为空！\\n";
            }
            if (!PageValidate.IsNumber(this.txtuid.Text))
            {
                strErr += "uid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtisreguser.Text))
            {
                strErr += "isreguser格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtgrade.Text))
            {
                strErr += "grade格式错误！\\n";
            }
            if (this.txttitle.Text.Trim().Length == 0)
            {
                strErr += "title不能为空！\\n";
            }
            if (this.txttag.Text.Trim().Length == 0)
            {
                strErr += "tag不能为空！\\n";
            }
            if (this.txtcontentlist.Text.Trim().Length == 0)
            {
                strErr += "contentlist不能为空！\\n";
            }
            if (!PageValidate.IsDateTime(this.txtcommenttime.Text))
            {
                strErr += "commenttime格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtcommentid.Text))
            {
                strErr += "commentid格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtagainstnum.Text))
            {
                strErr += "againstnum格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtsupportnum.Text))
            {
                strErr += "supportnum格式错误！\\n";
            }
            if (!PageValidate.IsNumber(this.txtflowernum.Text))
            {
                strErr += "flowernum格式错误！\\n";
            }
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            // The id comes from the label that ShowInfo filled, not from the request, so the
            // record saved is the one that was displayed.
            int id = int.Parse(this.lblid.Text);
            int type = int.Parse(this.txttype.Text);
            string username = this.txtusername.Text;
            int uid = int.Parse(this.txtuid.Text);
            int isreguser = int.Parse(this.txtisreguser.Text);
            int grade = int.Parse(this.txtgrade.Text);
            string title = this.txttitle.Text;
            string tag = this.txttag.Text;
            string contentlist = this.txtcontentlist.Text;
            DateTime commenttime = DateTime.Parse(this.txtcommenttime.Text);
            int commentid = int.Parse(this.txtcommentid.Text);
            int againstnum = int.Parse(this.txtagainstnum.Text);
            int supportnum = int.Parse(this.txtsupportnum.Text);
            int flowernum = int.Parse(this.txtflowernum.Text);

            // A new model is filled from every form field, so the update writes back all columns
            // with whatever the form now holds, including counters such as supportnum and
            // flowernum.
            VELTALIX.Shop.Model.CommentInfo model = new VELTALIX.Shop.Model.CommentInfo();
            model.id = id;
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

            // The success message and redirect run after Update returns, without looking at any
            // result from it.
            VELTALIX.Shop.BLL.CommentInfo bll = new VELTALIX.Shop.BLL.CommentInfo();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
        }

        /// <summary>
        /// Leaves for the list without a permission check or any save.
        /// </summary>
        public void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("list.aspx");
        }

    }
}
