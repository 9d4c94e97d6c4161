/*
 * Exercises the back office end to end over HTTP, one test per job J1 to J9, each logging in as
 * the seeded "admin" and checking both the returned page text and the database rows behind it.
 * Tests make their own rows, named with Unique or with fixed numeric keys that they delete first,
 * so reruns do not collide. Form posts are built with Fields from name/value pairs, and ASP.NET
 * postbacks are made by posting __EVENTTARGET and __EVENTARGUMENT. The private helpers at the end
 * pull control names, ticked-box values and script redirect targets out of the returned HTML.
 * Several tests also log in as a role with only browse rights and check that saving is refused and
 * leaves the stored row unchanged.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static VELTALIX.Shop.Tests.AgentPortalTests;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The back office's jobs J1-J9: administrators, roles, privileges, menu, operations, role links,
    /// members, merchants and agents, salesmen; driven over HTTP as the seeded admin, on rows each test makes.
    /// </summary>
    public class AdminAccountsTests
    {
        [Fact]
        public void J1_AddsAnAdministratorThatLogsInEditsAndDeletesItAndRefusesADuplicate()
        {
            string account = Unique("a");
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            // The same field set is posted twice: the first save adds the account and the second
            // must be refused with "该管理员已存在". Edit.aspx is fetched before each post so each post
            // carries a fresh page state.
            var add = Fields("txName", account, "txPassword", "pw1", "radRolesList", "1", "btnSave", "保存");
            admin.Get("Admin/Edit.aspx");
            Assert.Contains("添加成功", admin.Post(add));
            admin.Get("Admin/Edit.aspx");
            Assert.Contains("该管理员已存在", admin.Post(add));
            // Db.Scalar takes @p0, @p1… parameters in argument order.
            int id = Convert.ToInt32(Db.Scalar("select ID from Admin where Account=@p0", account));
            Assert.Contains("AdminTop.aspx", AdminBackOfficeTests.LogIn(account, "pw1").Html);

            admin.Get("Admin/Edit.aspx?id=" + id);
            // In edit mode the account box must be rendered disabled, so the next post sends only
            // the new password, and the account keeps its name.
            Assert.Contains("disabled", Regex.Match(admin.Html, "<input[^>]*txName[^>]*>").Value);
            Assert.Contains("修改成功", admin.Post(Fields("txPassword", "pw2", "btnSave", "保存")));
            // Once the password changes, the old one must fail and the new one must reach the
            // frame page.
            Assert.Contains("登录名密码错误", AdminBackOfficeTests.LogIn(account, "pw1").Html);
            Assert.Contains("AdminTop.aspx", AdminBackOfficeTests.LogIn(account, "pw2").Html);

            admin.Get("Admin/List.aspx");
            // The search narrows the list to this account so that Box can find its checkbox on the
            // page being posted.
            admin.Post(Fields("txKeyword", account, "btnSearch", "查询"));
            // Box yields the row's checkbox name, and "on" is the value a browser posts for a
            // ticked box.
            Assert.Contains("删除成功", admin.Post(Fields(Box(admin.Html, id), "on", "btnDeleteSelecteds", "删除所选")));
            // The test expects null for a row that no longer exists.
            Assert.Null(Db.Scalar("select ID from Admin where ID=@p0", id));

            // a search made from the second page lists its match from the first
            for (int i = 0; i < 10; i++)
            {
                // Ten rows named account+"p0"…"p9" are enough to give the admin list a second
                // page, and empty passwords keep them from logging in.
                Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, '', 0)", account + "p" + i);
            }
            admin.Get("Admin/List.aspx");
            // The search is posted from page 2, and its match must still show. That shows a new
            // search does not stay on the old page index.
            admin.PostBack("pager", "2");
            Assert.Contains("<td>" + account + "p9</td>", admin.Post(Fields("txKeyword", account + "p9", "btnSearch", "查询")));
            // The "like" pattern removes the ten extra rows so later runs start without them.
            Db.Scalar("delete from Admin where Account like @p0", account + "p%");

            // an admin whose role is not 创造者 may neither open nor save an account of the 创造者 role
            int role = Convert.ToInt32(Db.Scalar("insert into Role (RName, Intro) values (@p0, '管理员'); select SCOPE_IDENTITY()", account));
            // The role gets only the two privileges named in the query, each linked with its
            // ReParentID as ResourceId, which is the shape of the links that Role/Edit.aspx saves
            // in J2.
            Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName in ('后台用户管理浏览', '后台用户管理修改')", role);
            // One statement adds both admins: "m" with the limited role and "c" with RoleID 1.
            // Passwords are stored as upper-case MD5 hex, which the login with "pw" relies on.
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, @p1, @p2), (@p3, @p1, 1)", account + "m", Md5("pw").ToUpperInvariant(), role, account + "c");
            int creator = Convert.ToInt32(Db.Scalar("select ID from Admin where Account=@p0", account + "c"));
            var limited = AdminBackOfficeTests.LogIn(account + "m", "pw");
            // Opening the RoleID 1 account must already be refused.
            Assert.Contains("权限不足", limited.Get("Admin/Edit.aspx?id=" + creator));
            // The save is posted on the page that was refused, and it must be refused as well.
            Assert.Contains("权限不足", limited.Post(Fields("txPassword", "pw3", "btnSave", "保存")));
            // The creator's password hash must still be the original one, which shows that the
            // refused save wrote nothing.
            Assert.Equal(Md5("pw").ToUpperInvariant(), Db.Scalar("select PassWord from Admin where ID=@p0", creator));
        }

        [Fact]
        public void J2_ARoleGrantedPrivilegesOfOneCategorySeesOnlyThoseEntriesAndIsRefusedTheRest()
        {
            string role = Unique("r");
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("Role/Edit.aspx");
            // This postback selects category 2 in radlist, so the page reloads the privilege
            // checkboxes for that category before anything is ticked.
            admin.Post(Fields("txName", role, "radlist", "2", "__EVENTTARGET", "radlist", "__EVENTARGUMENT", ""));
            // Check gives the name/value pair of each labelled checkbox, so two privileges are
            // ticked and all others stay unposted.
            string[] members = Check(admin.Html, "会员管理浏览"), merchants = Check(admin.Html, "商家管理浏览");
            Assert.Contains("保存成功", admin.Post(Fields(members[0], members[1], merchants[0], merchants[1], "btnSave", "保存")));
            int roleId = Convert.ToInt32(Db.Scalar("select ID from Role where RName=@p0", role));
            // Exactly two links must be saved, both with ResourceId 2, the category chosen above.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from PowerToRoles where RolesID=@p0 and ResourceId=2", roleId)));
            admin.Get("Role/Edit.aspx?RoleId=" + roleId);
            // Editing an existing role posts only the description and must update Intro in place.
            admin.Post(Fields("txDescription", "新说明", "btnSave", "保存"));
            Assert.Equal("新说明", Db.Scalar("select Intro from Role where ID=@p0", roleId));

            string account = Unique("a");
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, @p1, @p2)", account, Md5("pw").ToUpperInvariant(), roleId);
            var limited = AdminBackOfficeTests.LogIn(account, "pw");
            // The top menu must offer category 2 and hide category 1, since the role holds no
            // privileges there.
            string top = limited.Get("AdminTop.aspx");
            Assert.Contains("AdminLeft.aspx?cid=2", top);
            Assert.DoesNotContain("AdminLeft.aspx?cid=1", top);
            // The left menu of category 2 must hold the member list and the merchant list (dls=0)
            // only, and not the agent list (dls=1) or salesmen.
            string left = limited.Get("AdminLeft.aspx?cid=2");
            Assert.Contains("Members/List.aspx", left);
            Assert.Contains("merchant/List.aspx?dls=0", left);
            Assert.DoesNotContain("dls=1", left);
            Assert.DoesNotContain("Salesman", left);

            // A page with no granted privilege must answer "权限不足".
            Assert.Contains("权限不足", limited.Get("Admin/List.aspx"));
            limited.Get("merchant/List.aspx?dls=0");
            // The delete-selected link is fired as a postback with nothing ticked. Browse rights
            // alone must be refused, and the page then script-redirects back to the merchant list.
            string refused = limited.Post(Fields("__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", ""));
            Assert.Contains("权限不足", refused);
            Assert.Equal("List.aspx?dls=0", Redirect(refused));
        }

        [Fact]
        public void J3_AddsAPrivilegeOfAResourceAndAnOperationAndListsIt()
        {
            string name = Unique("资源");
            // The test makes a resource under menu category 2 so there is a new resource to grant
            // on.
            int resource = Convert.ToInt32(Db.Scalar("insert into Resource (RName, RUrl, ParentId) values (@p0, 'x.aspx', 2); select SCOPE_IDENTITY()", name));
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("Privileges/Edit.aspx");
            // Choosing resource type 2 posts back so that ddlResources is filled with that
            // category's resources before the save.
            admin.Post(Fields("ddlResourcesType", "2", "__EVENTTARGET", "ddlResourcesType", "__EVENTARGUMENT", ""));
            // Operation 2 is posted, and the test then expects a privilege named after the
            // resource with the suffix "添加".
            Assert.Contains("保存成功", admin.Post(Fields("ddlResources", resource.ToString(), "ddlOper", "2", "btnSave", "保存")));
            var row = Db.Rows("select ResourceID, OperationID, ReParentID from Privileges where PowerName=@p0", name + "添加").Rows[0];
            // Each column is converted with Convert.ToInt32, so the row must read resource, 2, 2:
            // the resource, the operation, and the parent category of the resource.
            Assert.Equal(new[] { resource, 2, 2 }, Array.ConvertAll(row.ItemArray, Convert.ToInt32));

            admin.Get("Privileges/List.aspx");
            // Page 999 exceeds any real page count. The assertion holds only if the list, for that
            // request, shows the page that holds the new privilege.
            Assert.Contains(name + "添加", admin.PostBack("pager", "999"));
        }

        [Fact]
        public void J4_AddsAMenuCategoryAndALinkEditsThemAndPagesTheLinks()
        {
            string name = Unique("分类");
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("Resource/ResourceTypeEdit.aspx");
            // Adding a category answers with a script redirect, which the next line follows
            // relative to the Resource folder.
            string saved = admin.Post(Fields("txName", name, "txnote", "说明", "btnSave", "保存"));
            Assert.Contains("添加成功", saved);
            admin.Get("Resource/" + Redirect(saved));
            // Paging to 999 must bring up a page that lists the new category.
            Assert.Contains(name, admin.PostBack("pager", "999"));
            // Categories are Resource rows with ParentId 0, and links hang under them by ParentId.
            int category = Convert.ToInt32(Db.Scalar("select id from Resource where RName=@p0 and ParentId=0", name));

            var link = Fields("txName", name + "链接", "txLinkUrl", "Admin/List.aspx", "btnSave", "保存");
            admin.Get("Resource/ResourceEdit.aspx?Type=" + category);
            Assert.Contains("添加成功", admin.Post(link));
            admin.Get("Resource/ResourceEdit.aspx?Type=" + category);
            // A second link with the same name under the same category must be refused.
            Assert.Contains("该资源已存在", admin.Post(link));
            int linkId = Convert.ToInt32(Db.Scalar("select id from Resource where RName=@p0 and ParentId=@p1", name + "链接", category));

            admin.Get("Resource/ResourceTypeEdit.aspx?id=" + category);
            // Only the name is posted to rename the category, and the result is checked below
            // through the database.
            Assert.Contains("修改成功", admin.Post(Fields("txName", name + "改", "btnSave", "保存")));
            admin.Get("Resource/ResourceEdit.aspx?id=" + linkId + "&Type=" + category);
            // Saving a link answers with a script redirect to List.aspx rather than a message.
            Assert.Equal("List.aspx", Redirect(admin.Post(Fields("txLinkUrl", "Role/List.aspx", "btnSave", "保存"))));
            Assert.Equal(name + "改", Db.Scalar("select RName from Resource where id=@p0", category));
            Assert.Equal("Role/List.aspx", Db.Scalar("select RUrl from Resource where id=@p0", linkId));

            // Ten more links "第1项"…"第10项" join the one link already added, so the category holds
            // eleven links.
            for (int i = 1; i <= 10; i++)
            {
                Db.Scalar("insert into Resource (RName, RUrl, ParentId) values (@p0, 'p.aspx', @p1)", name + "第" + i + "项", category);
            }
            // The first page must not reach "第10项", while the second page must show it and not
            // "第9项", so the two pages split these rows.
            Assert.DoesNotContain(name + "第10项", admin.Get("Resource/Resources.aspx?id=" + category));
            string second = admin.PostBack("pager", "2");
            Assert.Contains(name + "第10项", second);
            Assert.DoesNotContain(name + "第9项", second);
        }

        [Fact]
        public void J5_OperationsAreAddedListedModifiedShownAndDeleted()
        {
            string code = Unique("op");
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("Operation/add.aspx");
            string saved = admin.Post(Fields("txtCode", code, "txtOpName", "审核", "txtnote", "说明", "btnSave", "保存"));
            Assert.Contains("保存成功", saved);
            // Following the save redirect must land on a page with the txtOpName field.
            Assert.Contains("txtOpName", admin.Get("Operation/" + Redirect(saved)));
            int id = Convert.ToInt32(Db.Scalar("select id from Operation where Code=@p0", code));
            // The closing quote keeps an id such as 12 from matching a link to Modify.aspx?id=123.
            Assert.Contains("Modify.aspx?id=" + id + "\"", admin.Get("Operation/list.aspx"));
            // Searching "审核" must filter the list so that no cell reading exactly "浏览" remains.
            Assert.DoesNotContain(">浏览<", admin.Post(Fields("txtKeyword", "审核", "btnSearch", "查询")));
            // A plain GET of delete.aspx must be refused with "非法进入". Rows are removed only
            // through the list's own delete link, as ModifyShowAndDelete does.
            Assert.Contains("非法进入", admin.Get("Operation/delete.aspx?id=" + id));

            ModifyShowAndDelete(admin, "Operation", id, "txtOpName", "复核");
        }

        [Fact]
        public void J6_RolePrivilegeLinksAreAddedListedModifiedShownAndDeleted()
        {
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("PowerToRoles/add.aspx");
            // A non-numeric PowerID ("十九") must be rejected with "格式错误" before any row is saved.
            Assert.Contains("格式错误", admin.Post(Fields("txtRolesID", "4600", "txtPowerID", "十九", "txtResourceId", "2", "btnSave", "保存")));
            admin.Get("PowerToRoles/add.aspx");
            Assert.Contains("保存成功", admin.Post(Fields("txtRolesID", "4600", "txtPowerID", "19", "txtResourceId", "2", "btnSave", "保存")));
            // RolesID 4600 is fixed and is not cleared first, so max(ID) picks the row this run
            // added.
            long id = Convert.ToInt64(Db.Scalar("select max(ID) from PowerToRoles where RolesID=4600"));
            admin.Get("PowerToRoles/list.aspx");
            // Page$Last is the GridView's built-in pager argument, and the newest link must appear
            // on that page.
            Assert.Contains("Modify.aspx?id=" + id + "\"", admin.PostBack("gridView", "Page$Last"));

            // The PowerID is changed from 19 to 21, and Show.aspx must then display 21.
            ModifyShowAndDelete(admin, "PowerToRoles", id, "txtPowerID", "21");
        }

        [Fact]
        public void J7_FindsAMemberAndChangesItsPasswordsAndStateSoItCanLogInToTheStorefront()
        {
            string account = Unique("m");
            // UID 4700 is fixed, so any row from a prior run is deleted before the insert.
            Db.Scalar("delete from Members where UID=4700");
            // Both passwords start as the upper-case MD5 of "old", and State is 0.
            Db.Scalar("insert into Members (UID, Account, Password, SecPassWord, Signed, State) values (4700, @p0, @p1, @p1, '4700', 0)", account, Md5("old").ToUpperInvariant());
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("Members/List.aspx");
            // The search result must carry the member's edit link keyed by UID.
            Assert.Contains("Edit.aspx?UserID=4700", admin.Post(Fields("txKeyword", account, "btnSearch", "查询")));

            admin.Get("Members/Edit.aspx?UserID=4700");
            Assert.Contains(account, admin.Html);
            // The page takes plain passwords, and the test then checks the stored hash for the
            // second one.
            Assert.Contains("修改成功", admin.Post(Fields("txPassword", "new123", "txCofferPassword", "sec123", "rblIsEnable", "1", "btnSave", "保存")));
            Assert.Equal(Md5("sec123").ToUpperInvariant(), Db.Scalar("select SecPassWord from Members where UID=4700"));
            // The new login password must reach /UserCenter/Home.aspx on the storefront, and the
            // old one must be refused.
            Assert.Equal("/UserCenter/Home.aspx", StorefrontTests.LogIn(account, "new123").Url.AbsolutePath);
            Assert.Contains("用户名或密码错误", StorefrontTests.LogIn(account, "old").Html);

            string viewer = Unique("v");
            int role = Convert.ToInt32(Db.Scalar("insert into Role (RName, Intro) values (@p0, ''); select SCOPE_IDENTITY()", viewer));
            // The viewer role gets only "会员管理浏览", which lets it open the member edit page but not
            // save it.
            Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName='会员管理浏览'", role);
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, @p1, @p2)", viewer, Md5("pw").ToUpperInvariant(), role);
            var limited = AdminBackOfficeTests.LogIn(viewer, "pw");
            limited.Get("Members/Edit.aspx?UserID=4700");
            Assert.Contains("权限不足", limited.Post(Fields("txPassword", "bad", "rblIsEnable", "1", "btnSave", "保存")));
            // The login password must still be the hash of "new123" after the refused save.
            Assert.Equal(Md5("new123").ToUpperInvariant(), Db.Scalar("select Password from Members where UID=4700"));
        }

        [Fact]
        public void J8_AddsAgentsAndAMerchantByTheLevelRulesGivesTheAgentALogInAndKeepsAParentFromDeletion()
        {
            // Agents of province 4900 are cleared before the test area codes are replaced, so
            // reruns start empty.
            Db.Scalar("delete from Agent where Province=4900");
            Db.Scalar("delete from Area where Code in (4900, 4901, 4902)");
            // The three rows form a one-branch tree, province 4900 → city 4901 → district 4902.
            Db.Scalar("insert into Area (Code, AreaName, ParentID) values (4900, '测试省', 0), (4901, '测试市', 4900), (4902, '测试区', 4901)");
            string tag = Unique("");
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            // Each add loads the edit page for dls (1 agent, 0 merchant) and posts back province
            // 4900 so the city and district lists fill. It then saves with the given level in
            // ddlMcType and returns the result page.
            Func<string, string, string, string> add = (dls, name, level) =>
            {
                admin.Get("merchant/Edit.aspx?dls=" + dls);
                admin.Post(Fields("ddlProvince", "4900", "__EVENTTARGET", "ddlProvince", "__EVENTARGUMENT", ""));
                return admin.Post(Fields("txtName", tag + name, "txtAddress", "测试路1号", "ddlMcType", level, "btnSave", "保存"));
            };
            Assert.Contains("添加成功", add("1", "省代", "1"));
            // A second province-level agent in the same province must be refused.
            Assert.Contains("该省已存在省级代理商", add("1", "省代二", "1"));
            Assert.Contains("添加成功", add("1", "市代", "2"));
            Assert.Contains("添加成功", add("0", "商户", "0"));
            // This returns one Agent row as ints, in the order ID, AgentLevel, ToAgent, City,
            // District. It throws if the name is missing.
            Func<string, int[]> agent = name => Array.ConvertAll(Db.Rows("select ID, AgentLevel, ToAgent, City, District from Agent where McName=@p0", tag + name).Rows[0].ItemArray, Convert.ToInt32);
            int[] province = agent("省代"), city = agent("市代"), merchant = agent("商户");
            // City and district are never posted, so each must come out as 4901 and 4902, the only
            // children in the tree.
            Assert.Equal(new[] { province[0], 1, 0, 4901, 4902 }, province);
            // The city agent's ToAgent must be the province agent's ID, whereas the province
            // agent's is 0 and the merchant's is -1. The merchant's level is also -1, although 0
            // was posted.
            Assert.Equal(new[] { city[0], 2, province[0], 4901, 4902 }, city);
            Assert.Equal(new[] { merchant[0], -1, -1, 4901, 4902 }, merchant);

            admin.Get("merchant/LoginName.aspx?id=" + province[0]);
            // Posting a login name and password for the province agent must allow a login to the
            // agent portal.
            Assert.Contains("修改成功", admin.Post(Fields("txName", "j" + tag, "txPassword", "pw8", "btnSave", "保存")));
            Assert.Contains("Top.aspx", AgentPortalTests.LogIn("j" + tag, "pw8").Html);

            int role = Convert.ToInt32(Db.Scalar("insert into Role (RName, Intro) values (@p0, ''); select SCOPE_IDENTITY()", "v" + tag));
            Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName='代理商管理浏览'", role);
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, @p1, @p2)", "v" + tag, Md5("pw").ToUpperInvariant(), role);
            var limited = AdminBackOfficeTests.LogIn("v" + tag, "pw");
            // With "代理商管理浏览" alone, the edit page must not show the agent's name, and the save
            // posted next must change nothing.
            Assert.DoesNotContain(tag + "市代", limited.Get("merchant/Edit.aspx?id=" + city[0]));
            limited.Post(Fields("txtName", tag + "市代改", "txtAddress", "测试路2号", "btnSave", "保存"));
            limited.Get("merchant/LoginName.aspx?id=" + province[0]);
            Assert.Contains("权限不足", limited.Post(Fields("txPassword", "bad", "btnSave", "保存")));
            Assert.Equal(tag + "市代", Db.Scalar("select McName from Agent where ID=@p0", city[0]));
            // The refused password change must leave the hash of "pw8" in place.
            Assert.Equal(Md5("pw8").ToUpperInvariant(), Db.Scalar("select Password from Agent where ID=@p0", province[0]));

            admin.Get("merchant/List.aspx?dls=1");
            admin.Post(Fields("txKeyword", tag, "btnSearch", "查询"));
            // The province agent has the city agent as its child, so deleting it must be refused.
            Assert.Contains("包含有下线商家，无法删除", admin.Post(Fields(Box(admin.Html, province[0]), "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", "")));
            admin.Get("merchant/List.aspx?dls=0");
            admin.Post(Fields("txKeyword", tag, "btnSearch", "查询"));
            // A merchant with no children is deleted, and it must then drop out of the list and
            // the table.
            Assert.DoesNotContain(tag + "商户", admin.Post(Fields(Box(admin.Html, merchant[0]), "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", "")));
            Assert.Null(Db.Scalar("select ID from Agent where ID=@p0", merchant[0]));
        }

        [Fact]
        public void J9_AddsASalesmanCreditsItsMerchantsCommissionAndPaysOutNoMoreThanItsBalance()
        {
            string name = Unique("s");
            var admin = AdminBackOfficeTests.LogIn("admin", "admin");
            admin.Get("Salesman/Edit.aspx");
            Assert.Contains("添加成功", admin.Post(Fields("txtUserName", name, "txtMobile", "13900004000", "txtAddress", "测试路9号",
                "txtname", name, "txtBankName", "工商银行", "txtBankCard", "6222004000", "btnSave", "保存")));
            int id = Convert.ToInt32(Db.Scalar("select ID from Salesman where UserName=@p0", name));
            // The bank details are stored in UserToBank with UserType 2, keyed by the salesman's
            // ID.
            Assert.Equal("6222004000", Db.Scalar("select BankCard from UserToBank where UserID=@p0 and UserType=2", id));

            // a merchant the salesman referred has an agent order of 100.00 settled: 10 % is the salesman's
            var merchant = AdminOrdersTests.NewAgent(2, 0, id, rmType: 2);
            var order = AdminOrdersTests.NewOrder(1, 4, merchant.Item1);
            admin.Get("Orders/AgentOrderOp.aspx?oid=" + order.Item1);
            admin.Post(Fields("btnSave", "结算"));
            // A settled order of 100.00 at 10 % gives an sRebates of 10 for the referring
            // merchant.
            Assert.Equal(10m, Db.Scalar("select sRebates from S_Record where sSendID=@p0 and sType=2", merchant.Item1));
            admin.Get("Salesman/List.aspx");
            // The salesman's balance must be listed as 10.00.
            Assert.Contains("<td>10.00</td>", admin.Post(Fields("txKeyword", name, "btnSearch", "查询")));

            admin.Get("Salesman/Edit.aspx?id=" + id);
            // Paying 15 from a balance of 10 must be refused with "剩余金额不足无法发放", while paying 4
            // must pass and leave 10 − 4 = 6.00.
            Assert.Contains("剩余金额不足无法发放", admin.Post(Fields("txtReturnMoney", "15", "btnSave", "保存")));
            Assert.Contains("保存成功", admin.Post(Fields("txtReturnMoney", "4", "btnSave", "保存")));
            admin.Get("Salesman/List.aspx");
            Assert.Contains("<td>6.00</td>", admin.Post(Fields("txKeyword", name, "btnSearch", "查询")));

            // one saved before it had a bank account gets one
            int bare = Convert.ToInt32(Db.Scalar("insert into Salesman (UserName, Mobile) values (@p0, '13900004001'); select SCOPE_IDENTITY()", name + "b"));
            admin.Get("Salesman/Edit.aspx?id=" + bare);
            // Saving bank details for this salesman must create its UserToBank row rather than
            // fail for lack of one.
            Assert.Contains("保存成功", admin.Post(Fields("txtname", name, "txtBankName", "工商银行", "txtBankCard", "6222004001", "btnSave", "保存")));
            Assert.Equal("6222004001", Db.Scalar("select BankCard from UserToBank where UserID=@p0 and UserType=2", bare));
        }

        /// <summary>A Pattern S row: Modify.aspx saves the field, Show.aspx shows it, the list's link to delete.aspx removes the row.</summary>
        private static void ModifyShowAndDelete(Browser admin, string folder, long id, string field, string value)
        {
            admin.Get(folder + "/Modify.aspx?id=" + id);
            // Modify.aspx must answer with a script redirect to list.aspx.
            Assert.Equal("list.aspx", Redirect(admin.Post(Fields(field, value, "btnSave", "保存"))));
            // The value is matched between ">" and "<" so that it must fill a whole element.
            Assert.Contains(">" + value + "<", admin.Get(folder + "/Show.aspx?id=" + id));
            admin.Get(folder + "/list.aspx");
            // The pager argument is posted only when the list has more than one page. The new row
            // is then looked for on the last page.
            if (admin.Html.Contains("Page$Last"))
            {
                admin.PostBack("gridView", "Page$Last");
            }
            AdminBackOfficeTests.ClickDelete(admin, id);
            // After deleting, the browser must be back on the list page. The path is compared
            // case-insensitively.
            Assert.EndsWith("list.aspx", admin.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
            // The folder name doubles as the table name here, so a row left behind would still be
            // found.
            Assert.Null(Db.Scalar("select ID from " + folder + " where ID=@p0", id));
        }

        private static string Unique(string prefix)
        {
            // Format "N" gives 32 hex digits with no hyphens, and the first 8 are kept. Unique("")
            // therefore yields just those 8 characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The name of the row's chkSelected whose Label1 holds the id.</summary>
        private static string Box(string html, long id)
        {
            // This finds a chkSelected name followed only by tags or whitespace and then the id
            // and "<". For example, name="gv$ctl03$chkSelected"…<span>42< yields
            // gv$ctl03$chkSelected, and the trailing "<" keeps 42 from matching 421.
            string box = Regex.Match(html, "name=\"([^\"]+chkSelected)\"[^>]*>(?:</[^>]+>|<[^>]+>|\\s)*" + id + "<").Groups[1].Value;
            // A missing row yields an empty name, and the test fails here.
            Assert.NotEmpty(box);
            return box;
        }

        /// <summary>The name and value of the CheckBoxList item labelled so, as a browser posts it ticked.</summary>
        private static string[] Check(string html, string label)
        {
            // Both groups capture the checkbox's name and value, which must be followed by a label
            // whose text starts with the label given.
            var box = Regex.Match(html, "name=\"([^\"]+)\" value=\"([^\"]*)\"[^>]*>\\s*<label[^>]*>" + label + "<");
            Assert.True(box.Success);
            return new[] { box.Groups[1].Value, box.Groups[2].Value };
        }

        private static string Redirect(string html)
        {
            // This returns the target of the first location.href='…' script, or an empty string
            // when the page has none.
            return Regex.Match(html, "location.href='([^']+)'").Groups[1].Value;
        }
    }
}
