/*
 * Adds or edits a product category in one form. Page_Load needs the 商品分类/浏览 right and, when an id
 * is given, loads that category on every request, so on save an ID above 0 means update and
 * otherwise insert. The parent drop-down lists only top-level categories, and on first load the
 * form is filled from the loaded record. Any exception in Page_Load sends the user to
 * ClassList.aspx with its message.
 */
namespace VELTALIX.Shop.Web.Manage.ProductClass
{
    using VELTALIX.Shop.BLL;
    using VELTALIX.Shop.Common;
    using VELTALIX.Shop.Model;
    using System;
    using System.Web.UI.WebControls;

    public class ClassEdit : ManagePage
    {
        protected DropDownList ddlType;
        protected TextBox txtName;
        protected TextBox txtSortNum;
        protected RadioButtonList rblIsEnable;
        protected TextBox txtContent;
        protected Button btnSave;
        private BLL.ProductClass pc = new BLL.ProductClass();
        private Model.ProductClass mpc = new Model.ProductClass();
        private int id = 0;

        private void BindType()
        {
            // The condition fatherid=0 limits the choices to top-level categories; name is
            // displayed and id is posted back as the parent.
            this.ddlType.DataSource = this.pc.GetList("fatherid=0");
            this.ddlType.DataTextField = "name";
            this.ddlType.DataValueField = "id";
            this.ddlType.DataBind();
        }

        private void Bindpc()
        {
            // An ID above 0 marks a record loaded by Page_Load; otherwise the form keeps its
            // markup defaults.
            if ((this.mpc.ID > 0))
            {
                this.txtName.Text = this.mpc.name;
                this.txtContent.Text = this.mpc.description;
                this.txtSortNum.Text = this.mpc.sort.ToString();
                this.rblIsEnable.SelectedValue = this.mpc.isrecommend.ToString();
                ddlType.SelectedValue = this.mpc.fatherid.ToString();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = this.txtName.Text.Trim();
            string content = this.txtContent.Text.Trim();
            string IsEnable = this.rblIsEnable.SelectedValue.Trim();
            string strSortNum = this.txtSortNum.Text.Trim();
            string fatherid = this.ddlType.SelectedValue;

            // Only the name is required; the description may be empty.
            if ((name == ""))
            {
                MessageBox.Show(this, "请正确填写信息");
            }
            else
            {
                // The sort value must pass IsNumber before int.Parse reads it.
                if (!PageValidate.IsNumber(strSortNum))
                    MessageBox.Show(this, "排序数值只能为数字");
                else
                {
                    this.mpc.name = name;
                    this.mpc.isrecommend = int.Parse(IsEnable);
                    this.mpc.sort = int.Parse(strSortNum);
                    this.mpc.fatherid = int.Parse(fatherid);
                    // parentpath is built as 0 followed by the chosen parent, e.g. parent 12 gives
                    // "0,12", so a category saved here sits one level below a top-level one.
                    this.mpc.parentpath = ("0," + fatherid);
                    this.mpc.description = content;

                    // The right checked depends on the branch, 修改 for an existing record and 添加
                    // for a new one; CheckPower runs after validation, and this handler has no
                    // catch around it.
                    if ((this.mpc.ID > 0))
                    {
                        this.CheckPower("商品分类", "修改");
                        if (this.pc.Update(this.mpc))
                            MessageBox.ShowAndRedirect(this, "修改成功！", "ClassList.aspx");
                        else
                            MessageBox.Show(this, "修改失败");
                    }
                    else
                    {
                        this.CheckPower("商品分类", "添加");
                        // A result from Add above 0 counts as success.
                        if ((this.pc.Add(this.mpc) > 0))
                            MessageBox.ShowAndRedirect(this, "添加成功！", "ClassList.aspx");
                        else
                            MessageBox.Show(this, "添加失败");
                    }
                }   
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.CheckPower("商品分类", "浏览");
                if (!String.IsNullOrEmpty(this.Request.QueryString["id"]))
                {
                    // Loaded on every request, postbacks included, so btnSave_Click edits the
                    // stored record rather than an empty model.
                    this.id = Convert.ToInt32(this.Request.QueryString["id"]);
                    this.mpc = this.pc.GetModel(this.id);
                }
                if (!this.Page.IsPostBack)
                {
                    this.BindType();
                    Bindpc();
                }
            }
            catch (Exception excep)
            {
                MessageBox.ShowAndRedirect(this, excep.Message, "ClassList.aspx");
            }
        }
    }
}
