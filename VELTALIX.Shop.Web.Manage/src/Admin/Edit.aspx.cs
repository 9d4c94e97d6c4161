/*
 * Adds a new back-office admin account or edits an existing one chosen by the id query value, with
 * the role picked from a radio list. Page_Load runs on every request, postbacks included, and
 * reloads Ent_admin from that id before btnSave_Click runs, so the save handler works on a freshly
 * read record. CheckEditable guards both the load and the save, and each step needs the matching
 * right from CheckPower. Any exception thrown along the way is shown as a message and sends the
 * user back to the admin main page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VELTALIX.Shop.Common;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VELTALIX.Shop.Web.Manage.Admin
{
    public class Edit : ManagePage
    {
        protected TextBox txName;
        protected TextBox txPassword;
        protected RadioButtonList radRolesList;
        protected Button btnSave;

        /// <summary>
        /// These instance fields live for one request only, so Ent_admin keeps its new, unsaved
        /// instance unless an id is supplied.
        /// </summary>
        VELTALIX.Shop.BLL.Admin admin = new VELTALIX.Shop.BLL.Admin();
        VELTALIX.Shop.Model.Admin Ent_admin = new VELTALIX.Shop.Model.Admin();
        VELTALIX.Shop.BLL.Role roles = new VELTALIX.Shop.BLL.Role();
        VELTALIX.Shop.Model.Role Ent_role = new VELTALIX.Shop.Model.Role();
        private int userid;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // This checks only the browse right; the add or edit right is checked in
                // btnSave_Click once it is known which one applies.
                CheckPower("后台用户管理", "浏览");

                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    // A non-numeric id makes int.Parse throw, and the catch below turns that into
                    // a redirect.
                    userid = int.Parse(Request.QueryString["Id"]);
                    Ent_admin = admin.GetModel(userid);
                    CheckEditable();
                }

                if (!IsPostBack)
                {
                    BindRoles();
                    // An ID above zero marks an account loaded from the query string, and the name
                    // box is then locked so the account name cannot change.
                    if (Ent_admin.ID > 0)
                    {
                        txName.Text = Ent_admin.Account;
                        txName.Enabled = false;

                        // Selects the radio item whose value equals the stored RoleID; if
                        // BindRoles left that role out, nothing is selected.
                        foreach (ListItem li in radRolesList.Items)
                        {
                            if (int.Parse(li.Value) == Ent_admin.RoleID)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowAndRedirect(this, ex.Message, "../AdminMain.aspx");
            }
        }
        /// <summary>
        /// 绑定角色
        /// </summary>
        private void BindRoles()
        {
            // Finds the signed-in admin's role through Session["AdminID"]. A role other than 创造者
            // gets a list that leaves that role out, so such users cannot assign it.
            if ((roles.GetModel(admin.GetModel(int.Parse(Session["AdminID"].ToString())).RoleID)).RName!="创造者")//如果不能是创造者，两个条件搜索显示
	        {
            radRolesList.DataSource = roles.GetList("RName<>'创造者'");//除去创造者
	        }
            else//如果是创造者，只有一个有效
            {
                radRolesList.DataSource = roles.GetList("");//显示所有
            }
            radRolesList.DataTextField = "RName";
            radRolesList.DataValueField = "Id";
            radRolesList.DataBind();
        }
        /// <summary>
        /// Throws for an account the list hides (sysowner), and for an account of the 创造者 role when the
        /// current admin's role is not 创造者 (its role list leaves that role out).
        /// </summary>
        private void CheckEditable()
        {
            // A RoleID with no matching role gives null, and then only the sysowner name check can
            // reject the account.
            VELTALIX.Shop.Model.Role edited = roles.GetModel(Ent_admin.RoleID);
            if (Ent_admin.Account == "sysowner" || (edited != null && edited.RName == "创造者"
                && roles.GetModel(admin.GetModel(int.Parse(Session["AdminID"].ToString())).RoleID).RName != "创造者"))
            {
                throw new Exception("权限不足");
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string name = txName.Text.Trim();
            string pass = txPassword.Text.Trim();
            // With no role selected, role is 0.
            int role = radRolesList.SelectedValue == "" ? 0 : int.Parse(radRolesList.SelectedValue);

            if (name == "")
            {
                MessageBox.Show(this, "请正确填写信息！");
            }
            else
            {
                try
                {
                    CheckEditable();
                    Ent_admin.Account = name;
                    // A blank password leaves PassWord as loaded, so an edit keeps the stored
                    // hash; a typed password is stored as its MD5 hash.
                    if (pass != "")
                    {
                        Ent_admin.PassWord = Common.DEncrypt.DEncrypt.StringToMD5Hash(pass);
                    }
                    Ent_admin.RoleID = role; 

                    // The right check comes after the fields are set but before Update or Add, so
                    // a missing right throws before anything is written.
                    if (Ent_admin.ID > 0)
                    {
                        CheckPower("后台用户管理", "修改");

                        if (admin.Update(Ent_admin))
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
                        CheckPower("后台用户管理", "添加");
                        // Single quotes are doubled to keep the name inside the SQL literal, so
                        // a'b becomes a''b; any matching row stops the add.
                        DataTable tb = admin.GetList("Account='" + name.Replace("'", "''") + "'").Tables[0];
                        if (tb.Rows.Count > 0)
                        {
                            MessageBox.Show(this, "该管理员已存在！");
                            return ;
                        }
                        if (admin.Add(Ent_admin) > 0)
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
}
