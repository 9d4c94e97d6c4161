/*
 * Admin page that creates or edits a role and its privileges, grouped by top-level resource. A
 * radio list of resources chooses which group of privilege checkboxes is shown. For an existing
 * role, the privileges already linked in PowerToRoles for that resource are pre-checked. Saving
 * finds the role by name and adds or updates it. It then brings the links for the shown resource
 * in line with the checkboxes, adding checked ones that are missing and deleting unchecked ones
 * that exist.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VELTALIX.Shop.Model;
using VELTALIX.Shop.BLL;
using Web.Shop.Data;
using VELTALIX.Shop.Common;


namespace VELTALIX.Shop.Web.Manage.Role
{
    public partial class Edit : ManagePage
    {
        private BLL.Role role = new BLL.Role();
        private BLL.Privileges power = new BLL.Privileges();
        private BLL.Resource re = new BLL.Resource();
        private BLL.PowerToRoles ptr = new BLL.PowerToRoles();
        private Model.Role Ent_role = new Model.Role();
        private Model.PowerToRoles Ent_ptr = new Model.PowerToRoles();
        /// <summary>
        /// RoleId stays 0 when the query has no RoleId, which means a new role.
        /// </summary>
        int RoleId = 0;
        private BLL.Admin admin = new BLL.Admin();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CheckPower("角色管理", "浏览");
                if (!string.IsNullOrEmpty(Request.QueryString["RoleId"]))
                {
                    RoleId = int.Parse(Request.QueryString["RoleId"]);
                    Ent_role = role.GetModel(RoleId);
                    // The name is reset from the stored role on every request and the box is
                    // disabled, so an edit saves under the existing name. The description is
                    // filled only on first load, so typed changes survive the postback.
                    txName.Text = Ent_role.RName;
                    if (!IsPostBack)
                    {
                        txDescription.Text = Ent_role.Intro;
                    }
                    txName.Enabled = false;
                }
                if (!IsPostBack)
                {
                    // Resources are bound first, so radlist has a selected value before privileges
                    // are marked against it.
                    BindRoleStyles();
                    if (role != null)
                    {
                        BindRole();
                        // The first load lists the privileges whose ReparentId is 1.
                        CbkPowerListBind(1);
                        BindSelectedPrivileges();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        private void BindRole()
        {

        }
        private void CbkPowerListBind(int id)
        {
            //选择角色 增加权限选项
            if (role.GetModel(admin.GetModel(int.Parse(Session["AdminID"].ToString())).RoleID).RName != "创造者")
            {
                CbkPowerList.DataSource = power.GetList("ReparentId=" + id + " and ResourceID<>7 and ResourceID<>9 and ResourceID<>10 ");
            }
            else
            {
                CbkPowerList.DataSource = power.GetList("ReparentId=" + id);
            }
            // Checkbox values are privilege Ids. BindSelectedPrivileges compares them with
            // PowerID, and btnSave parses them into PowerID.
            CbkPowerList.DataTextField = "PowerName";
            CbkPowerList.DataValueField = "Id";
            CbkPowerList.DataBind();
        }
        private void BindRoleStyles()
        {
            radlist.DataSource = re.GetList("ParentId=0");
            radlist.DataTextField = "RName";
            radlist.DataValueField = "Id";
            radlist.DataBind();
            // Top-level resources are those with ParentId 0, and the first one is preselected.
            radlist.SelectedIndex = 0;
        }
        protected void radlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Select-all is cleared because the group of checkboxes is replaced just below.
            cbkAll.Checked = false;
            CbkPowerListBind(int.Parse(radlist.SelectedValue));
            // Stored links are marked only when editing an existing role.
            if (RoleId != 0)
            {
                BindSelectedPrivileges();
            }
        }

        private void BindSelectedPrivileges()
        {
            // Every stored PowerID for the selected resource and role is compared with each
            // checkbox value. Matching items are checked, and no item is ever unchecked here.
            DataTable dt_PowerToRoles = ptr.GetList("ResourceId=" + (radlist.SelectedValue) + " and RolesID=" + RoleId + "").Tables[0];
            for (int i = 0; i < dt_PowerToRoles.Rows.Count; i++)
            {
                for (int j = 0; j < CbkPowerList.Items.Count; j++)
                {
                    if (dt_PowerToRoles.Rows[i]["PowerID"].ToString() == CbkPowerList.Items[j].Value)
                    {
                        CbkPowerList.Items[j].Selected = true;
                    }
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txName.Text.Trim();
            string description = txDescription.Text.Trim();
            // The links that get synced belong to the resource selected at save time. Privileges
            // under other resources are not touched.
            int resourceId = int.Parse(radlist.SelectedValue);
            if (name == "")
            {
                MessageBox.Show(this, "请正确填写信息！");
                return;
            }
            else
            {
                Ent_role.RName = name;
                Ent_role.Intro = description;
                // The name, with single quotes doubled, decides the path: no role with that name
                // means add, otherwise the first match is updated.
                DataTable dt = role.GetList(string.Format(@"RName='{0}'", name.Replace("'", "''"))).Tables[0];
                int roleid = 0;
                try
                {
                    if (dt.Rows.Count == 0)
                    {
                        CheckPower("角色管理", "添加");
                        if (role.Add(Ent_role) > 0)
                        {
                            // The new role's ID is found by querying its name again after Add.
                            dt = role.GetList("RName='" + name.Replace("'", "''") + "'").Tables[0];
                            roleid = int.Parse(dt.Rows[0]["ID"].ToString());
                            foreach (ListItem item in CbkPowerList.Items)
                            {
                                Ent_ptr.PowerID = int.Parse(item.Value);
                                Ent_ptr.RolesID = roleid;
                                Ent_ptr.ResourceId = resourceId;
                                // SelectId returns the existing link id for this privilege, role
                                // and resource, with 0 meaning none. For example, a linked but
                                // unchecked item is deleted, an unlinked checked item is added,
                                // and items whose state already matches are left alone.
                                long id = ptr.SelectId(Ent_ptr);
                                if (id > 0 && !item.Selected)
                                {
                                    ptr.Delete(id);
                                }
                                if (id == 0 && item.Selected)
                                {
                                    ptr.Add(Ent_ptr);
                                }

                            }
                        }

                    }
                    else
                    {
                        // The modify permission is checked only on this update path, and the add
                        // permission only on the add path.
                        CheckPower("角色管理", "修改");
                        roleid = int.Parse(dt.Rows[0]["ID"].ToString());
                        Ent_role.ID = roleid;
                        role.Update(Ent_role);
                        foreach (ListItem item in CbkPowerList.Items)
                        {
                            Ent_ptr.PowerID = int.Parse(item.Value);
                            Ent_ptr.RolesID = roleid;
                            Ent_ptr.ResourceId = resourceId;
                            long id = ptr.SelectId(Ent_ptr);
                            if (id > 0 && !item.Selected)
                            {
                                ptr.Delete(id);
                            }
                            if (id == 0 && item.Selected)
                            {
                                ptr.Add(Ent_ptr);
                            }

                        }
                    }

                    // This is reached after either path finishes. Exceptions from the permission
                    // checks or data calls go to the catch below and redirect to the admin main
                    // page.
                    MessageBox.ShowAndRedirect(this, "保存成功！", "List.aspx");
                }
                catch (Exception ex)
                {
                    MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
                }

            }

        }

        /// <summary>
        /// Every shown checkbox is set to the select-all state. Saving then applies this only to
        /// the selected resource's links.
        /// </summary>
        protected void cbkAll_CheckedChanged(object sender, EventArgs e) {
            foreach (ListItem item in CbkPowerList.Items) {
                item.Selected = cbkAll.Checked;
            }
        }
    }

}
