/*
 * Exercises the content, payment, region, delivery, comment and CMS pages of the back office over
 * HTTP, then checks their effect in the database, on the storefront and on the agents' portal.
 * Most generated folders go through Crud and Search. Crud first calls AddAsVisitor, then adds,
 * lists, shows, modifies and deletes rows. Search seeds two rows and expects a keyword search to
 * list only one of them. Mark makes every name unique, so each test can find and remove what it
 * added. Tests that change shared rows (PayMethod 2 and the latest SiteConfig) put a value back in
 * finally. LogInWith creates restricted admins to show that browse-only roles change nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using VELTALIX.Shop.DBUtility;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The admin back office's content, payment, region, delivery, comment and CMS pages (J25-J40), driven over HTTP
    /// as the seeded admin. Their effects are checked on the storefront and on the agents' portal's 99bill pages,
    /// which read the same Bank and PayMethod rows.
    /// </summary>
    public class AdminContentTests
    {
        private const string Agents = "http://127.0.0.1:8083/";
        private const string Storefront = "http://127.0.0.1:8081/";
        /// <summary>
        /// Only used for Browsers that never log in, to show that a visitor's posts have no effect.
        /// </summary>
        private const string Manage = "http://127.0.0.1:8082/";

        [Fact]
        public void J25_AddsNoticeNewsAndStaticPageEditsAndDeletesAndShownNoticeReachesHomePage()
        {
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            string title = Mark();
            // The array is indexed by type, 1 to 3, and slot 0 stays unused.
            var ids = new int[4];
            // One article per type, each titled with the mark plus its type number; for example,
            // type 2's title ends in "2".
            for (int type = 1; type <= 3; type++)
            {
                browser.Get("Article/Edit.aspx?Type=" + type);
                Assert.Contains("保存成功", browser.Post(Fields("txTitle", title + type, "Textarea1", "内容" + type, "txtSortNum", "1", "btnSave", "保存")));
                ids[type] = Convert.ToInt32(Db.Scalar("select ID from Article where Title=@p0 and TypeID=@p1 and CreateBy='admin'", title + type, type));
            }
            // The list for type 2 shows its own article and not the one of type 1.
            Assert.Contains(title + "2", browser.Get("Article/List.aspx?Type=2"));
            Assert.DoesNotContain(title + "1", browser.Html);

            // Only the type 1 article is looked for on the storefront home page, where it appears.
            Assert.Contains(title + "1", new Browser(Storefront).Get("Default.aspx"));

            // CreateTIme is set in the past so the year check below can show that saving an edit
            // keeps it.
            Db.Scalar("update Article set CreateTIme='2020-01-02 03:04:05' where ID=@p0", ids[2]);
            browser.Get("Article/Edit.aspx?Type=2&id=" + ids[2]);
            Assert.Contains("内容2", browser.Html);
            // An empty sort value is refused.
            Assert.Contains("排序数值只能为数字", browser.Post(Fields("txtSortNum", "", "btnSave", "保存")));
            Assert.Contains("保存成功", browser.Post(Fields("txTitle", title + "改", "txtSortNum", "1", "btnSave", "保存")));
            Assert.Equal(title + "改", Db.Scalar("select Title from Article where ID=@p0", ids[2]));
            Assert.Equal(2020, Convert.ToDateTime(Db.Scalar("select CreateTIme from Article where ID=@p0", ids[2])).Year);

            browser.Get("Article/List.aspx?Type=3");
            // Ticking the row and raising lnkDeleteSelecteds deletes the type 3 article; the other
            // two are removed directly afterwards.
            browser.Post(Fields(Tick(browser.Html, ids[3]), "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", ""));
            Assert.Equal(0, Db.Scalar("select count(*) from Article where ID=@p0", ids[3]));
            Db.Scalar("delete from Article where ID in (@p0, @p1)", ids[1], ids[2]);
        }

        [Fact]
        public void J25_J28_RoleThatMayOnlyBrowseIsSentBackToTheListWhenDeletingANoticeOrSavingAPayMethod()
        {
            string account = Mark();
            // SCOPE_IDENTITY gives the new Role id.
            int role = Convert.ToInt32(Db.Scalar("insert into Role (RName, Intro) values (@p0, '只读'); select SCOPE_IDENTITY()", account));
            // Both browse privileges are granted in one insert.
            Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName in ('公告管理浏览', '支付方式浏览')", role);
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, '21232F297A57A5A743894A0E4A801FC3', @p1)", account, role);
            var browser = AdminBackOfficeTests.LogIn(account, "admin");
            browser.Get("Article/List.aspx?Type=1");
            // Each refusal redirects to the list it came from, and the article list keeps its Type
            // query.
            Assert.Contains("alert('权限不足');window.location.href='List.aspx?Type=1'", browser.PostBack("lnkDeleteSelecteds", ""));
            browser.Get("PayMethod/Edit.aspx?id=2");
            Assert.Contains("alert('权限不足');window.location.href='List.aspx'", browser.Post(Fields("btnSave", "保存")));

            // Adding without a Type saves nothing for this role.
            browser.Get("Article/Edit.aspx");
            browser.Post(Fields("txTitle", account, "Textarea1", "内容", "btnSave", "保存"));
            Assert.Equal(0, Db.Scalar("select count(*) from Article where Title=@p0", account));
            // An article with TypeID 0 is inserted directly. It shows on the list when no Type is
            // given, and this role's delete leaves it in place.
            int untyped = Convert.ToInt32(Db.Scalar("insert into Article (TypeID, Title, Contents) values (0, @p0, '内容'); select SCOPE_IDENTITY()", account + "0"));
            browser.Get("Article/List.aspx");
            browser.Post(Fields(Tick(browser.Html, untyped), "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", ""));
            Assert.Equal(1, Db.Scalar("select count(*) from Article where ID=@p0", untyped));
            Db.Scalar("delete from Article where ID=@p0", untyped);
        }

        [Fact]
        public void J26_ArticleTypes()
        {
            // ArticleType goes through Crud with TypeName marked and ParentID set to 0.
            Crud("ArticleType", "ID", "TypeName", "TypeName", "#", "ParentID", "0");
            int id = Convert.ToInt32(Db.Scalar("insert into ArticleType (TypeName, ParentID) values (@p0, 0); select SCOPE_IDENTITY()", Mark()));
            var browser = LogInWith("文章类型浏览");
            // Crud expects new rows on the list's last page, so the new type is looked for there.
            LastPage(browser, "ArticleType");
            Assert.Contains("权限不足", AdminBackOfficeTests.ClickDelete(browser, id));
            Assert.Equal(1, Db.Scalar("select count(*) from ArticleType where ID=@p0", id));
            Db.Scalar("delete from ArticleType where ID=@p0", id);
        }

        [Fact]
        public void J27_AddsBankThatTheBankChooserOffersThenEditsAndDeletesIt()
        {
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            string name = Mark();
            browser.Get("Bank/Edit.aspx");
            // A daily limit that is not a number is refused.
            Assert.Contains("限额只能为数字", browser.Post(Fields("tbxName", name, "tbxSysName", "X", "tbxDailyLimit", "五千", "tbxSortNum", "1", "btnSave", "保存")));
            // The add page is fetched again, so the good post starts from a fresh form.
            browser.Get("Bank/Edit.aspx");
            Assert.Contains("添加成功", browser.Post(Fields("tbxName", name, "tbxCode", "T27", "tbxSysName", name.ToUpperInvariant(),
                "tbxDailyLimit", "5000", "tbxSortNum", "99", "chkIsEnable", "on", "btnSave", "保存")));
            int id = Convert.ToInt32(Db.Scalar("select Id from Bank where BankName=@p0", name));
            Assert.Contains(name, browser.Get("Bank/List.aspx"));
            // The agents' bank chooser, fetched without logging in, offers the new bank under its
            // system name, which is upper-cased here.
            Assert.Contains("value=\"" + name.ToUpperInvariant() + "\"", new Browser(Agents).Get(ChooserPath("J27")));

            browser.Get("Bank/Edit.aspx?id=" + id);
            Assert.Contains("修改成功", browser.Post(Fields("tbxName", name + "改", "btnSave", "保存")));
            Assert.Equal(name + "改", Db.Scalar("select BankName from Bank where Id=@p0", id));

            browser.Get("Bank/List.aspx");
            Assert.Contains("删除成功", browser.Post(Fields(Tick(browser.Html, id), "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", "")));
            Assert.Equal(0, Db.Scalar("select count(*) from Bank where Id=@p0", id));
        }

        [Fact]
        public void J28_EditedKqKeySignsTheNext99billFormAndDeletingIsRefused()
        {
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("PayMethod/List.aspx");
            Assert.Contains("快钱", browser.Html);
            // PayMethod 2 is listed as 快钱, and deleting it is refused.
            Assert.Contains("不允许删除", browser.Post(Fields(Tick(browser.Html, 2), "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", "")));
            // A fresh key is used. Whatever happens, finally sets CertKey back to a fixed value.
            string key = "J28" + Mark();
            try
            {
                browser.Get("PayMethod/Edit.aspx?id=2");
                Assert.Contains("修改成功", browser.Post(Fields("tbxCertKey", key, "btnSave", "保存")));

                string login = Mark();
                // A new agent is inserted directly so the test can log in to the agents' portal;
                // it then logs in with 123456.
                Db.Scalar("insert into Agent (LoginName, Password, McName, UserName, Mobile, Tel, Province, City, District, Address, AgentLevel, ToAgent, "
                    + "IsEnable, IsEnLm, sortNum, RmType, RmUserID) values (@p0, 'E10ADC3949BA59ABBE56E057F20F883E', @p0, '联系人', '13900000000', '', "
                    + "110000, 110100, 110101, '示例路', 1, 0, 1, 0, 0, 0, 0)", login);
                var agent = new Browser(Agents);
                agent.Get("login.aspx");
                agent.Post(Fields("txUsername", login, "txPassword", "123456", "ImageButton1.x", "5", "ImageButton1.y", "5"));
                agent.Get(ChooserPath("J28"));
                // Choosing ICBC submits the chooser. The inputs of the page that comes back, read
                // by name, form the signed payment form.
                var f = Browser.Inputs(agent.Post(Fields("rblBnakList", "ICBC", "imgBtnSubmit.x", "5", "imgBtnSubmit.y", "5")));
                // The signed string is each non-empty field, in this fixed order, written as
                // name=value and joined by '&', then "&key=" and the key; for example
                // "a=1&b=2&key=K".
                string signed = string.Join("&", new[] { "inputCharset", "pageUrl", "bgUrl", "version", "language", "signType", "merchantAcctId",
                    "payerName", "payerContactType", "payerContact", "orderId", "orderAmount", "orderTime", "productName", "productNum", "productId",
                    "productDesc", "ext1", "ext2", "payType", "bankId", "redoFlag", "pid" }.Where(n => f[n] != "").Select(n => n + "=" + f[n])) + "&key=" + key;
                using (var md5 = MD5.Create())
                {
                    // The upper-case hex MD5 of the string's UTF-8 bytes must equal signMsg. This
                    // shows the page signs with the key just saved.
                    Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(signed)).Select(b => b.ToString("X2"))), f["signMsg"]);
                }
            }
            finally
            {
                Db.Scalar("update PayMethod set CertKey='KQTESTKEY0123456' where ID=2");
            }
        }

        [Fact]
        public void J29_NewSiteTitleShowsOnTheStorefront()
        {
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            // This is the latest SiteConfig row, the one the edit page changes; its title is put
            // back in finally.
            object old = Db.Scalar("select SiteTitle from SiteConfig where ID=(select max(ID) from SiteConfig)");
            try
            {
                Assert.Contains(old.ToString(), browser.Get("SiteConfig/Edit.aspx"));
                string title = Mark();
                Assert.Contains("修改成功", browser.Post(Fields("txtSiteTitle", title, "btnSave", "保存")));
                // The new title becomes the storefront home page's title element.
                Assert.Contains("<title>" + title + "</title>", new Browser(Storefront).Get("Default.aspx"));
            }
            finally
            {
                Db.Scalar("update SiteConfig set SiteTitle=@p0 where ID=(select max(ID) from SiteConfig)", old);
            }
        }

        [Fact]
        public void J30_AreaCN()
        {
            // These are the pairs for Crud, with AreaCity as the marked field "#".
            string[] pairs = { "ParentID", "0", "AreaState", "测试省", "AreaStateAB", "测", "AreaCity", "#", "AreaCode", "990100",
                "AreaSpellCN", "ceshi", "zm_code", "C", "AreaRecommend", "0" };
            Crud("AreaCN", "AreaID", "AreaCity", pairs);
            AddAsVisitor("AreaCN", "AreaCity", pairs);
            Search("AreaCN/List.aspx", "AreaCN", "AreaCity");
        }

        [Fact]
        public void J31_AreaDetailCNListsWhatIsAdded()
        {
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            string name = Mark();
            browser.Get("AreaDetailCN/Add.aspx");
            // The area code is "99" plus the name, so it is unique as well.
            Assert.Contains("保存成功", browser.Post(Fields("txtAreaCode", "99" + name, "txtAreaName", name, "txtParentCode", "0", "txtQuickCode", "T", "btnSave", "保存")));
            Assert.Contains(name, browser.Get("AreaDetailCN/list.aspx"));
            // The added row is removed directly before Search seeds its own rows.
            Db.Scalar("delete from AreaDetailCN where AreaName=@p0", name);
            Search("AreaDetailCN/list.aspx", "AreaDetailCN", "AreaName");
        }

        [Fact]
        public void J32_DeliveryCompanies()
        {
            Crud("Deliver", "id", "name", "name", "#", "inceptprice", "10", "inceptweight", "1", "arrivepay", "0", "description", "说明",
                "addpriceladder", "5", "addweightladder", "1", "boundprice", "0", "isspecial", "0", "isused", "1", "putoutid", "0", "putouttyid", "0", "sort", "1");
            Search("Deliver/List.aspx", "Deliver", "name");
        }

        [Fact]
        public void J33_DeliveryModes()
        {
            Crud("DeliveryMode", "Id", "DistributionName", "DistributionName", "#", "DistributionDescription", "说明", "InsuredCosts", "1.5",
                "IsCOD", "0", "Author", "admin", "Version", "1.0", "IsInstallation", "0");
            Search("DeliveryMode/List.aspx", "DeliveryMode", "DistributionName");
        }

        [Fact]
        public void J34_AreaFees()
        {
            // DeliveryMode comes before AreaName in the pairs; AreaName is the marked field.
            Crud("DeliveryAreaSet", "Id", "AreaName", "DeliveryMode", "1", "AreaName", "#", "AreaId", "110000", "BasicFees", "8", "FreeAmount", "99",
                "CODPayFees", "0", "FeesCalculationWay", "0", "SingleProductFees", "0", "Overweight", "0", "PackagingCosts", "0", "putouttyid", "0",
                "putoutid", "0", "Overweight2", "0");
            int id = Convert.ToInt32(Db.Scalar("insert into DeliveryAreaSet (AreaName) values (@p0); select SCOPE_IDENTITY()", Mark()));
            // delete.aspx opened directly refuses even the full admin, and the row stays.
            Assert.Contains("非法进入", AdminBackOfficeTests.LogIn("admin", "admin").Get("DeliveryAreaSet/delete.aspx?id=" + id));
            Assert.Equal(1, Db.Scalar("select count(*) from DeliveryAreaSet where Id=@p0", id));
            Db.Scalar("delete from DeliveryAreaSet where Id=@p0", id);
        }

        [Fact]
        public void J35_CustomersAddresses()
        {
            Crud("DeliveryUserAddress", "ID", "UserName", "UserID", "1", "UserName", "#", "AreaCode", "110101", "AreaCodeInfo", "东城区示例路",
                "Phone", "010-80000000", "Mobile", "13900000000", "Default", "0", "CommMemo", "备注", "CommFlag", "0", "CommVet", "1");
            Search("DeliveryUserAddress/List.aspx", "DeliveryUserAddress", "UserName");
        }

        [Fact]
        public void J36_CommentFields()
        {
            Crud("CommentForm", "id", "filed", "filed", "#", "datavalue", "好,中,差", "type", "1", "isrequire", "1");
            string mark = Mark();
            int id = Convert.ToInt32(Db.Scalar("insert into CommentForm (filed, datavalue, type, isrequire) values (@p0, '好', 1, 1); select SCOPE_IDENTITY()", mark));
            // A Browser that has not logged in posts Modify, and the field keeps its old value.
            var visitor = new Browser(Manage);
            visitor.Get("CommentForm/Modify.aspx?id=" + id);
            visitor.Post(Fields("txtfiled", mark + "m", "btnSave", "保存"));
            Assert.Equal(mark, Db.Scalar("select filed from CommentForm where id=@p0", id));
            Db.Scalar("delete from CommentForm where id=@p0", id);
        }

        [Fact]
        public void J37_Comments()
        {
            Crud("CommentInfo", "id", "title", "type", "1", "username", "member1", "uid", "1", "isreguser", "1", "grade", "5", "title", "#", "tag", "好",
                "contentlist", "很好", "commenttime", "2024-01-01 10:00:00", "commentid", "1", "againstnum", "0", "supportnum", "0", "flowernum", "0");
            // Every text column shown holds markup. Show must escape all of them, so no raw <b>
            // appears anywhere on the page.
            int id = Convert.ToInt32(Db.Scalar("insert into CommentInfo (type, username, uid, title, tag, contentlist) values (1, '<b>会员</b>', 1, '<b>标题</b>', '<b>好</b>', '<b>很好</b>'); select SCOPE_IDENTITY()"));
            string shown = AdminBackOfficeTests.LogIn("admin", "admin").Get("CommentInfo/Show.aspx?id=" + id);
            Assert.Contains("&lt;b&gt;很好&lt;/b&gt;", shown);
            Assert.DoesNotContain("<b>", shown);
            Db.Scalar("delete from CommentInfo where id=@p0", id);
        }

        [Fact]
        public void J38_Replies()
        {
            Crud("CommentReply", "rid", "content", "commentid", "1", "uid", "1", "content", "#", "replytime", "2024-01-02 10:00:00");
            Search("CommentReply/List.aspx", "CommentReply", "content");
        }

        [Fact]
        public void J39_CmsEntries()
        {
            string[] pairs = { "FuncCode", "F39", "FuncName", "#", "FuncURL", "/cms.aspx", "TemplateID", "1", "FuncStatus", "1",
                "FuncAD", "0", "FunOrder", "1", "CommMemo", "备注", "CommFlag", "0", "CommVer", "1" };
            Crud("SYS_Function_Cms", "CommID", "FuncName", pairs);
            AddAsVisitor("SYS_Function_Cms", "FuncName", pairs);
            Search("SYS_Function_Cms/List.aspx", "SYS_Function_Cms", "FuncName");
        }

        [Fact]
        public void J40_Templates()
        {
            Crud("SYS_Template", "T_ID", "T_PageTypeCN", "T_PageType", "1", "T_PageTypeCN", "#", "T_Note", "说明", "T_PageNo", "1", "T_Body", "<div>模板</div>",
                "CommMemo", "备注", "CommFlag", "0", "CommVet", "1");
            Search("SYS_Template/List.aspx", "SYS_Template", "T_PageTypeCN");
        }

        /// <summary>
        /// A generated (Pattern S) folder, whose table is named as the folder: adds two rows ("#" in the pairs is the
        /// marked field's value), finds them on the list's last page, shows and modifies the first and deletes it by its
        /// link to delete.aspx, then deletes the second by ticking it on the list. A visitor adds nothing, delete.aspx
        /// opened from outside the site deletes nothing, and Show.aspx shows markup in the field as text.
        /// </summary>
        private static void Crud(string folder, string key, string field, params string[] pairs)
        {
            AddAsVisitor(folder, field, pairs);
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            string mark = Mark();
            var ids = new List<int>();
            foreach (string value in new[] { mark, mark + "2" })
            {
                // Even positions are column names, prefixed with "txt" to make form fields; odd
                // positions are values with "#" replaced. So ("TypeName", "#") becomes txtTypeName
                // = value.
                var form = Fields(pairs.Select((p, i) => i % 2 == 0 ? "txt" + p : p.Replace("#", value)).ToArray());
                form["btnSave"] = "保存";
                browser.Get(folder + "/Add.aspx");
                Assert.Contains("保存成功", browser.Post(form));
                // Each new row's id is looked up by its marked field.
                ids.Add(Convert.ToInt32(Db.Scalar("select " + key + " from " + folder + " where " + field + "=@p0", value)));
            }
            // Both rows are expected on the last page, and the first one's delete link must be
            // there too.
            string page = LastPage(browser, folder);
            Assert.Contains(mark + "2", page);
            Assert.Contains("delete.aspx?id=" + ids[0], page, StringComparison.OrdinalIgnoreCase);

            Assert.Contains(mark, browser.Get(folder + "/Show.aspx?id=" + ids[0]));
            browser.Get(folder + "/modify.aspx?id=" + ids[0]);
            Assert.Contains("保存成功", browser.Post(Fields("txt" + field, mark + "m", "btnSave", "保存")));
            Assert.Equal(mark + "m", Db.Scalar("select " + field + " from " + folder + " where " + key + "=@p0", ids[0]));
            // Markup written straight into the field checks that Show escapes it.
            Db.Scalar("update " + folder + " set " + field + "=@p0 where " + key + "=@p1", "<b>" + mark + "</b>", ids[0]);
            Assert.Contains("&lt;b&gt;" + mark, browser.Get(folder + "/Show.aspx?id=" + ids[0]));
            // delete.aspx opened directly refuses, and the row is deleted only by the link click
            // that follows.
            Assert.Contains("非法进入", browser.Get(folder + "/delete.aspx?id=" + ids[0]));

            LastPage(browser, folder);
            // The first row is deleted by clicking its link; the list is then reloaded at its last
            // page.
            AdminBackOfficeTests.ClickDelete(browser, ids[0]);
            LastPage(browser, folder);
            // The tick box is the one in the cell just before the link to the second row's
            // Show.aspx.
            string box = Regex.Match(browser.Html, "name=\"([^\"]+DeleteThis)\"[^>]*></td><td><a href=\"Show.aspx\\?id=" + ids[1] + "\"").Groups[1].Value;
            browser.Post(Fields(box, "on", "btnDelete", "删除所选"));
            Assert.Equal(0, Db.Scalar("select count(*) from " + folder + " where " + key + " in (@p0, @p1)", ids[0], ids[1]));
        }

        /// <summary>A visitor who has not logged in posts a generated Add form (pairs as for Crud): no row is added.</summary>
        private static void AddAsVisitor(string folder, string field, params string[] pairs)
        {
            string mark = Mark();
            // Built the same way as Crud's form, with the "#" value replaced by a fresh mark.
            var form = Fields(pairs.Select((p, i) => i % 2 == 0 ? "txt" + p : p.Replace("#", mark)).ToArray());
            form["btnSave"] = "保存";
            var visitor = new Browser(Manage);
            visitor.Get(folder + "/Add.aspx");
            visitor.Post(form);
            // No row carries the mark, so the visitor's post added nothing.
            Assert.Equal(0, Db.Scalar("select count(*) from " + folder + " where " + field + "=@p0", mark));
        }

        /// <summary>Two rows with different marks in the column: the generated list searched for the first lists it alone.</summary>
        private static void Search(string list, string table, string column)
        {
            string mark = Mark(), other = Mark();
            // One insert makes two rows and sets only this column; every other column takes its
            // default.
            Db.Scalar("insert into " + table + " (" + column + ") values (@p0), (@p1)", mark, other);
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get(list);
            string found = browser.Post(Fields("txtKeyword", mark, "btnSearch", "查询"));
            Assert.Contains(mark + "<", found);
            // A single DeleteThis box means exactly one row is listed, so the second mark was left
            // out.
            Assert.Single(Regex.Matches(found, "DeleteThis\"").Cast<Match>());
            Db.Scalar("delete from " + table + " where " + column + " in (@p0, @p1)", mark, other);
        }

        /// <summary>Logs in as a new admin whose new role holds only the named privileges.</summary>
        internal static Browser LogInWith(params string[] privileges)
        {
            string account = Mark();
            // Each call creates a new role and admin, both named with the same fresh mark.
            int role = Convert.ToInt32(Db.Scalar("insert into Role (RName, Intro) values (@p0, '受限'); select SCOPE_IDENTITY()", account));
            foreach (string privilege in privileges)
            {
                Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName=@p1", role, privilege);
            }
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, '21232F297A57A5A743894A0E4A801FC3', @p1)", account, role);
            return AdminBackOfficeTests.LogIn(account, "admin");
        }

        /// <summary>A generated list, turned to its last page when it has more than one.</summary>
        private static string LastPage(Browser browser, string folder)
        {
            // Pager links carry Page$n, and the largest n is posted: with links Page$2 and Page$3,
            // Page$3 is posted. With no pager links, the first page is the only one.
            var pages = Regex.Matches(browser.Get(folder + "/list.aspx"), "Page\\$(\\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();
            return pages.Count == 0 ? browser.Html : browser.PostBack("gridView", "Page$" + pages.Max());
        }

        /// <summary>The name of a Repeater row's check box whose id label shows the given id.</summary>
        private static string Tick(string html, int id)
        {
            // Only tags and whitespace may come between the box and the id, so the id must be the
            // next text after the box. An id of 2 therefore does not match a cell showing 12.
            string box = Regex.Match(html, "name=\"([^\"]+chkSelected)\"[^>]*>(?:</[^>]+>|<[^>]+>|\\s)*" + id + "<").Groups[1].Value;
            // The test fails here rather than posting a box with no name.
            Assert.NotEmpty(box);
            return box;
        }

        /// <summary>The agents' portal's 99bill bank chooser for an order of 16.00.</summary>
        private static string ChooserPath(string order)
        {
            // order, body and money are passed encrypted with DESEncrypt, while orderID stays
            // plain and names the calling test.
            return "PaymentKQpay/default.aspx?orderID=" + order + "&order=" + DESEncrypt.Encrypt("净水器") + "&body=" + DESEncrypt.Encrypt("代理商录入")
                + "&money=" + DESEncrypt.Encrypt("16");
        }

        private static string Mark()
        {
            // A leading letter then eight hex digits, for example "t3f2a9c01".
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            // A repeated name overwrites the earlier value, and an odd count throws when pairs[i +
            // 1] is read.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                fields[pairs[i]] = pairs[i + 1];
            }
            return fields;
        }
    }
}
