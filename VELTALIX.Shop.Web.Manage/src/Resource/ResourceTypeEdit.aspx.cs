/*
 * Add-or-edit form for a top-level resource type. On every request, postbacks included, an "id" in
 * the query string loads that record into the page's model. The first load then copies its name
 * and intro into the text boxes. Save writes the box values onto that same model. An id above zero
 * updates the record and anything else adds a new one, and each branch checks its own permission.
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

namespace VELTALIX.Shop.Web.Manage.Resource
{
    public class ResourceTypeEdit : ManagePage
    {
        VELTALIX.Shop.BLL.Resource re = new VELTALIX.Shop.BLL.Resource();
        /// <summary>
        /// The model shared between Page_Load and Save. Its id decides whether Save updates or
        /// adds.
        /// </summary>
        VELTALIX.Shop.Model.Resource mre = new VELTALIX.Shop.Model.Resource();
        protected System.Web.UI.WebControls.TextBox txName;
        protected System.Web.UI.WebControls.TextBox txnote;
        protected System.Web.UI.WebControls.Button btnSave;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("资源管理", "浏览");
               // Loading sits outside the IsPostBack check so that on the save postback this model
               // again holds the stored record and its id. Without that, every save would take the
               // add branch.
               if (! string.IsNullOrEmpty(Request.QueryString["id"]))
               {
                   var id = Request.QueryString["id"];
                   // A non-numeric id makes int.Parse throw. The catch then redirects to the admin
                   // main page.
                   mre = re.GetModel(int.Parse(id));
               }
                if (!Page.IsPostBack)
                {
                    txName.Text = mre.RName;
                    txnote.Text = mre.Intro;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string Name = txName.Text.Trim();
            string note = txnote.Text.Trim();
            
            // Only the name is required. The note may be empty.
            if (Name == "")
            {
                MessageBox.Show(this, "请输入正确的信息");
                return;
            }
            try
            {
                mre.RName = Name;
                // ParentId is always reset to 0, so an edited record stays at the top level.
                mre.ParentId = 0;
                mre.Intro = note;
                if (mre.id > 0)
                {
                    // A refused permission throws into the catch below, which redirects to the
                    // admin main page.
                    CheckPower("资源管理", "修改");
                    if (re.Update(mre))
                    {
                        MessageBox.ShowAndRedirect(this, "修改成功！", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "修改失败！");
                    }
                }
                else
                {
                    CheckPower("资源管理", "添加");
                    if (re.Add(mre) > 0)
                    {
                        MessageBox.ShowAndRedirect(this, "添加成功！", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "添加失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
    }
}
