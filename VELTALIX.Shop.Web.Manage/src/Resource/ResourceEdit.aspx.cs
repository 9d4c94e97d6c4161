/*
 * Edits or adds one resource entry: a name, a link URL and a parent chosen from the top-level
 * resources. Page_Load checks the browse permission, loads the record named by the id query value
 * on every request and, on first load only, fills the parent list and the form. btnSave_Click
 * works on that loaded model, so a postback keeps editing the same record. It updates when the
 * model's id is positive; otherwise it checks the name for a duplicate and adds a new entry.
 * Permission failures and other exceptions show their message and redirect to the admin main page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;
namespace VELTALIX.Shop.Web.Manage.Resource
{
    public partial class ResourceEdit : ManagePage
    {
        BLL.Resource re = new BLL.Resource();
        /// <summary>
        /// Page_Load replaces this with the record for the id query value. Without an id it stays
        /// this fresh model, and btnSave_Click adds rather than updates unless its id is positive.
        /// </summary>
        Model.Resource mre = new Model.Resource();
        string type = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("资源管理", "浏览");

                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    string id = Request.QueryString["id"];
                    mre = re.GetModel(int.Parse(id));
                }
                if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
                {
                    type = Request.QueryString["Type"];
                }
                if (!Page.IsPostBack)
                {
                    // The list is bound before BindRe so the record's parent can be selected among
                    // its items. BindRe then overwrites the Type preselection made in DDLBind.
                    DDLBind();
                    BindRe();
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }

        private void BindRe()
        {
            txName.Text = mre.RName;
            txLinkUrl.Text = mre.RUrl;
            ddlModLinkCatalogs.SelectedValue = mre.ParentId.ToString();
        }

        private void DDLBind()
        {
            // Only top-level rows (ParentId=0) are offered as parents.
            ddlModLinkCatalogs.DataSource = re.GetList("ParentId=0");
            ddlModLinkCatalogs.DataTextField = "RName";
            ddlModLinkCatalogs.DataValueField = "id";
            // This is the page-wide DataBind, so it binds every control on the page, the drop-down
            // included.
            DataBind();

            ddlModLinkCatalogs.SelectedValue = type;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txName.Text.Trim();
            string url = txLinkUrl.Text.Trim();
            int parentId = int.Parse(ddlModLinkCatalogs.SelectedItem.Value);
            // An empty name or URL, or a negative parent id, stops the save before any permission
            // check runs.
            if (( name == "") || ( url == "") || (parentId < 0))
            {
                MessageBox.Show(this, "请输入正确的信息");
                return;
            }
            try
            {
                mre.RName = name;
                mre.RUrl = url;
                mre.ParentId = parentId;
                if (mre.id > 0)
                {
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
                    // Only new entries get this exact-name duplicate check. Single quotes are
                    // doubled so a name like a'b stays inside the SQL literal.
                    DataTable dt = re.GetList("RName='" + name.Replace("'", "''") + "'").Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        MessageBox.Show(this, "该资源已存在！");
                        return;
                    }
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
