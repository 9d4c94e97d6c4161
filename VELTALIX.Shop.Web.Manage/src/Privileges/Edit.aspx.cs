/*
 * Add-or-edit form for a privilege that pairs a resource with an operation. Page_Load checks
 * browse permission and, when an id is present, reloads the privilege and its resource on each
 * request. On first load, DDLBind fills the type, resource and operation lists, and then BindPower
 * selects the stored values. Saving builds the name from the resource and operation texts, then
 * updates or adds by ID. Changing the type list rebinds the resource list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VELTALIX.Shop.BLL;
using VELTALIX.Shop.Common;

namespace VELTALIX.Shop.Web.Manage.Privileges
{
    public partial class Edit : ManagePage
    {
        BLL.Privileges Privileges = new BLL.Privileges();
        /// <summary>
        /// These models are replaced in Page_Load on each load with an id, so btnSave_Click edits
        /// the stored privilege.
        /// </summary>
        Model.Privileges Ent_Privileges = new Model.Privileges();
        BLL.Resource re = new BLL.Resource();
        Model.Resource Ent_Re = new Model.Resource();
        BLL.Operation oper = new BLL.Operation();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("权限库", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    string id=Request.QueryString["id"];
                    Ent_Privileges = Privileges.GetModel(int.Parse(id));
                    // The resource is looked up through the privilege's ResourceID, and its
                    // ParentId becomes the selected type.
                    Ent_Re = re.GetModel(Ent_Privileges.ResourceID);
                }
                if (!Page.IsPostBack)
                {
                    DDLBind();
                    BindPower();

                }
            }
            catch (System.Exception err)
            {
                MessageBox.ShowAndRedirect(this, err.Message, "../AdminMain.aspx");
            }
        }
        //绑定下拉框
        private void DDLBind()
        {
            // Resources with ParentId 0 are the top-level types.
            ddlResourcesType.DataSource = re.GetList("ParentId=0");
            ddlResourcesType.DataTextField = "RName";
            ddlResourcesType.DataValueField = "id";
            ddlResourcesType.DataBind();

            int ParentID = 0;
            // For example, a resource whose ParentId is 5 lists the children of 5. A ParentId of 0
            // falls back to listing the children of 1.
            if (Ent_Re.ParentId !=0)
            {
                ParentID = Ent_Re.ParentId;
            }
            else
            {
                ParentID = 1;
            }
            ddlResources.DataSource = re.GetList("ParentId=" + ParentID);
            ddlResources.DataTextField = "RName";
            ddlResources.DataValueField = "id";
            ddlResources.DataBind();

            ddlOper.DataSource = oper.GetList("");
            ddlOper.DataTextField = "OpName";
            ddlOper.DataValueField = "id";
            ddlOper.DataBind();

        }
        //绑定数据
        private void BindPower()
        {
            txName.Text = Ent_Privileges.PowerName;
            txDescription.Text = Ent_Privileges.Intro;
            // BindPower runs after DDLBind, so these values are matched against items that are
            // already bound.
            ddlResourcesType.SelectedValue = Ent_Re.ParentId.ToString();
            ddlResources.SelectedValue = Ent_Re.id.ToString();
            ddlOper.SelectedValue = Ent_Privileges.OperationID.ToString();
        }
   
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string description = txDescription.Text.Trim();
            // An empty selection becomes 0, which then fails the check below.
            int ResourcesTypeid = ddlResourcesType.SelectedValue == "" ? 0 : int.Parse(ddlResourcesType.SelectedValue);
            int ResourcesId = ddlResources.SelectedValue == "" ? 0 : int.Parse(ddlResources.SelectedValue);
            int OperationId = ddlOper.SelectedValue == "" ? 0 : int.Parse(ddlOper.SelectedValue);
            string Name = "";
            if (ResourcesTypeid != 0 && ResourcesId != 0 && OperationId != 0)
            {
                // The name is the two display texts joined with nothing between them. For example,
                // "Orders" and "Delete" give "OrdersDelete".
                Name = ddlResources.SelectedItem.Text.Trim() + ddlOper.SelectedItem.Text.Trim();
                Ent_Privileges.PowerName = Name;
                Ent_Privileges.Intro = description;
                Ent_Privileges.ResourceID = ResourcesId;
                Ent_Privileges.OperationID = OperationId;
                Ent_Privileges.ReParentID = ResourcesTypeid;
                bool Result = false;
                try
                {
                    if (Ent_Privileges.ID > 0)
                    {
                        // If CheckPower throws, the catch below redirects to the admin main page
                        // without saving.
                        CheckPower("权限库", "修改");
                        Result = Privileges.Update(Ent_Privileges);
                    }
                    else
                    {
                        CheckPower("权限库", "添加");
                        // Add returning 0 counts as failure, and any other value counts as
                        // success.
                        Result = Privileges.Add(Ent_Privileges) == 0 ? false : true;
                    }
                    if (Result)
                    {

                        MessageBox.ShowAndRedirect(this, "保存成功！", "List.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this, "保存失败！");
                    }

                }
                catch (Exception err)
                {
                    MessageBox.ShowAndRedirect(this, err.Message, "../AdminMain.aspx");
                }

            }
            else
            {
                MessageBox.Show(this, "请输入正确的信息");
            }
        }
        protected void ddlResourcesType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int parentId;
            // When parsing fails, parentId stays 0, so the list shows the top-level resources.
            int.TryParse(ddlResourcesType.SelectedValue, out parentId);
            ddlResources.DataSource = re.GetList("ParentId=" + parentId);
            ddlResources.DataTextField = "RName";
            ddlResources.DataValueField = "id";
            ddlResources.DataBind();

        }
    }
}
