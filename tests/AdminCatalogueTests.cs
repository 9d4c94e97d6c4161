/*
 * Drives the product catalogue pages of the back office over HTTP and checks each effect in the
 * database and, for products, on the storefront. Every test tags its names with a fresh
 * eight-character Tag, so its rows can be found and searched for on their own. Fixture rows such
 * as class trees, brands, units, roles and admins are inserted straight into the database through
 * Db. Forms are built with Form from name/value pairs and posted through Browser. DeleteTicked and
 * DeleteSelected find a row's tick box in the list HTML, and LogInWith creates a restricted
 * administrator to show that missing privileges block edits and deletes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The back office's catalogue (VELTALIX.Shop.Web.Manage) job by job, J10-J16, as the seeded admin on rows each test makes itself.
    /// </summary>
    public class AdminCatalogueTests
    {
        private const string Site = "http://127.0.0.1:8082/";
        /// <summary>
        /// The storefront is only read, by a Browser that has not logged in, to see a product as a
        /// customer would.
        /// </summary>
        private const string Storefront = "http://127.0.0.1:8081/";

        [Fact]
        public void J10_AddsProductWithImageEditsSpecsAndFeesShowsItOnTheStorefrontAndDeletesIt()
        {
            string tag = Tag();
            int node = NewClassTree(tag);
            // CID holds the node's father, the class, between commas: class 42 gives ",42,". This
            // is the form the brand page itself stores (see J12), and it lets the product page
            // offer this brand once the node is chosen.
            int brand = Id("insert into ProductBrand (name, CID, sort, isrecommend) values (@p0, @p1, 0, 0); select @@IDENTITY",
                "品牌" + tag, "," + Db.Scalar("select fatherid from ProductClass where ID=@p0", node) + ",");
            int unit = Id("insert into ProductUnit (name, sort) values (@p0, 9); select @@IDENTITY", "箱" + tag);
            // The upload runs on a Browser that has not logged in. The stored path is read from
            // the returnValue script that the upload page writes back.
            var upload = new Browser(Site);
            upload.Get("UpLoadFile.aspx?exts=.jpg|.gif");
            // These bytes are posted as p.gif and later compared with what the storefront serves
            // for the picture.
            byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
            upload.Post(Form("btnUpload", "上传"), "upfile", "p.gif", gif);
            string path = Regex.Match(upload.Html, "returnValue='([^']+)'").Groups[1].Value;

            var browser = LogIn();
            browser.Get("Products/Edit.aspx");
            // A fee added on a new product's page before the product is saved is not stored: no
            // ProductDelivery row has that province.
            browser.Post(Form("TextBox4", "省" + tag, "TextBox5", "9", "btnAddyf", "添加运费"));
            Assert.Equal(0, Db.Scalar("select count(1) from ProductDelivery where Province=@p0", "省" + tag));
            // chktj, chkIsTop and chkAudit are ticked; their effect is read back below through
            // State and Audit.
            var product = Form("txName", "商品" + tag, "ddlutil", unit.ToString(), "txscPrice", "99", "txShopPrice", "88.5", "txQuantity", "7",
                "Textarea1", "详情", "chktj", "on", "chkIsTop", "on", "chkAudit", "on", "btnSave", "保存");
            // The same form is posted again and again, fixing one thing each time: first the image
            // is missing, then the class, then the price is unreadable, and finally the save
            // succeeds.
            Assert.Contains("第一张图片必填", browser.Post(product));
            product["txImageUrl0"] = path;
            Assert.Contains("请正确选择分类", browser.Post(product));
            // Choosing the node raises a postback of ddlClass, which fills the brand list with the
            // brand tied to the node's class.
            Assert.Contains("品牌" + tag, browser.Post(Form("__EVENTTARGET", "ddlClass", "ddlClass", node.ToString())));
            product["ddlpp"] = brand.ToString();
            // The bad price goes into a copy of the form, so the dictionary product stays valid
            // for the next post.
            Assert.Contains("请正确填写相关产品信息", browser.Post(new Dictionary<string, string>(product) { ["txscPrice"] = "九十九" }));
            Assert.Contains("添加成功", browser.Post(product));
            int id = Convert.ToInt32(Db.Scalar("select ID from Products where Name=@p0", "商品" + tag));
            // cid is stored as text, Unit as the unit's name rather than its id, and State as a
            // |-separated flag string, here "1|0|0|0|0|1".
            Assert.Equal(new object[] { node.ToString(), brand, "箱" + tag, 88.5m, "1|0|0|0|0|1", 1 },
                Db.Rows("select cid, BrandID, Unit, ShopPrice, State, Audit from Products where ID=@p0", id).Rows[0].ItemArray);

            browser.Get("Products/List.aspx");
            string list = browser.Post(Form("txKeyword", tag, "btnSearch", "搜索"));
            Assert.Contains(path, list);
            Assert.Contains("子类" + tag, list);
            Assert.Contains("品牌" + tag, list);

            // The edit page preselects the unit by its id, even though the product row stores the
            // unit's name.
            Assert.Matches("<option[^>]* selected=\"selected\"[^>]* value=\"" + unit + "\">箱" + tag + "<", browser.Get("Products/Edit.aspx?id=" + id));
            browser.Post(Form("TextBox1", "颜色", "TextBox2", "红", "TextBox3", "5", "Button1", "添加规格"));
            browser.Post(Form("TextBox1", "颜色", "TextBox2", "蓝", "TextBox3", "3", "Button1", "添加规格"));
            browser.Post(Form("TextBox4", "浙江", "TextBox5", "12", "btnAddyf", "添加运费"));
            browser.Post(Form("TextBox4", "江苏", "TextBox5", "15", "btnAddyf", "添加运费"));
            // A viewer who holds only the browse privilege tries to delete the first spec row and
            // the first fee row. Both are refused, and the count of four (two specs plus two fees)
            // shows nothing was removed.
            var viewer = LogInWith("平台商品浏览");
            viewer.Get("Products/Edit.aspx?id=" + id);
            Assert.Contains("权限不足", viewer.PostBack("rptParams$ctl00$lnkDel", ""));
            Assert.Contains("权限不足", viewer.PostBack("rptPdv$ctl00$lnkDel", ""));
            Assert.Equal(4, Convert.ToInt32(Db.Scalar("select (select count(1) from ProductParam where PID=@p0) + (select count(1) from ProductDelivery where PID=@p0)", id)));
            // The admin's deletes remove the first row of each list, 红 and 浙江. The page after both
            // deletes shows only 蓝 with its stock of 3.
            browser.PostBack("rptParams$ctl00$lnkDel", "");
            Assert.DoesNotContain("颜色：红", browser.PostBack("rptPdv$ctl00$lnkDel", ""));
            Assert.Contains("颜色：蓝（3）", browser.Html);
            // This save changes only the price, so the storefront must show 77.00 afterwards.
            Assert.Contains("修改成功", browser.Post(Form("txShopPrice", "77", "btnSave", "保存")));

            // the product on the storefront: name, price, spec, delivery fee and its picture under ImgHost
            string page = new Browser(Storefront).Get("Productshow.aspx?d=" + id);
            foreach (string shown in new[] { "商品" + tag, "77.00", "蓝", "江苏</option>" })
            {
                Assert.Contains(shown, page);
            }
            Assert.DoesNotContain("浙江</option>", page);
            // The picture's src must end with the uploaded path minus its first character, so it
            // may sit under another host. Fetching that src must return exactly the uploaded
            // bytes.
            string src = Regex.Match(page, "<img src=\"([^\"]*" + Regex.Escape(path.Substring(1)) + ")\"").Groups[1].Value;
            Assert.Equal(gif, new HttpClient().GetByteArrayAsync(src).Result);

            browser.Get("Products/List.aspx");
            browser.Post(Form("txKeyword", tag, "btnSearch", "搜索"));
            // The product is found by searching for the tag, then deleted with the list's tick
            // box, which removes the row outright.
            Assert.Contains("删除成功", DeleteTicked(browser, "rptProducts", id));
            Assert.Equal(0, Db.Scalar("select count(1) from Products where ID=@p0", id));
        }

        [Fact]
        public void J11_AddsTypeClassAndNodeEditsEachAndRefusesToDeleteATypeWithClasses()
        {
            string tag = Tag();
            var browser = LogIn();
            browser.Get("ProductClass/TypeEdit.aspx");
            // Saving a new type leads back to TypeList.aspx.
            Assert.Contains("TypeList.aspx", browser.Post(Form("txtName", "类型" + tag, "btnSave", "保存")));
            int type = ClassId("类型" + tag);
            browser.Get("ProductClass/ClassEdit.aspx");
            Assert.Contains("添加成功", browser.Post(Form("ddlType", type.ToString(), "txtName", "分类" + tag, "txtSortNum", "2", "btnSave", "保存")));
            int cls = ClassId("分类" + tag);
            browser.Get("ProductClass/ClassNodeEdit.aspx?classid=" + cls);
            Assert.Contains("ClassNodeList.aspx?id=" + cls, browser.Post(Form("txtName", "子类" + tag, "btnSave", "保存")));
            int node = ClassId("子类" + tag);
            // parentpath grows by one id per level: a class under type 7 has "0,7", and its node
            // has "0,7," followed by the class id.
            Assert.Equal(new object[] { type, "0," + type }, Db.Rows("select fatherid, parentpath from ProductClass where ID=@p0", cls).Rows[0].ItemArray);
            Assert.Equal(new object[] { cls, "0," + type + "," + cls }, Db.Rows("select fatherid, parentpath from ProductClass where ID=@p0", node).Rows[0].ItemArray);

            browser.Get("ProductClass/TypeEdit.aspx?id=" + type);
            Assert.Contains("修改成功", browser.Post(Form("txtName", "类型改" + tag, "btnSave", "保存")));
            browser.Get("ProductClass/ClassEdit.aspx?id=" + cls);
            Assert.Contains("修改成功", browser.Post(Form("txtName", "分类改" + tag, "btnSave", "保存")));
            browser.Get("ProductClass/ClassNodeEdit.aspx?classid=" + cls + "&id=" + node);
            Assert.Contains("修改成功", browser.Post(Form("txtName", "子类改" + tag, "btnSave", "保存")));
            // Renaming a type, class or node keeps its id.
            Assert.Equal(new[] { type, cls, node }, new[] { "类型改", "分类改", "子类改" }.Select(n => ClassId(n + tag)));

            browser.Get("ProductClass/TypeList.aspx");
            browser.Post(Form("txKeyword", tag, "btnSearch", "搜索"));
            // A type and a class that still have children are both refused. Both lists use the
            // rptptype repeater.
            Assert.Contains("选中类型下包含有子分类，无法删除！", DeleteTicked(browser, "rptptype", type));
            browser.Get("ProductClass/ClassList.aspx");
            browser.Post(Form("txKeyword", tag, "btnSearch", "搜索"));
            Assert.Contains("选中类型下包含有子分类，无法删除！", DeleteTicked(browser, "rptptype", cls));

            // bottom up: the node, then its class, then the type go
            Assert.Contains("子类改" + tag, browser.Get("ProductClass/ClassNodeList.aspx?id=" + cls));
            // Clicking delete with nothing ticked fails with an alert.
            Assert.Contains("alert('删除失败！')", browser.PostBack("lnkDeleteSelecteds", ""));
            browser.Get("ProductClass/ClassNodeList.aspx?id=" + cls);
            Assert.Contains("删除成功", DeleteTicked(browser, "rptptype", node));
            browser.Get("ProductClass/ClassList.aspx");
            browser.Post(Form("txKeyword", tag, "btnSearch", "搜索"));
            Assert.Contains("删除成功", DeleteTicked(browser, "rptptype", cls));
            browser.Get("ProductClass/TypeList.aspx");
            browser.Post(Form("txKeyword", tag, "btnSearch", "搜索"));
            DeleteTicked(browser, "rptptype", type);
            Assert.Equal(0, Db.Scalar("select count(1) from ProductClass where name like @p0", "%" + tag));
        }

        [Fact]
        public void DeletingATypeWithoutTheDeletePrivilegeIsRefusedBackToTheTypeList()
        {
            string tag = Tag();
            int role = Id("insert into Role (RName, Intro) values (@p0, ''); select @@IDENTITY", "只读" + tag);
            // The role gets only the privilege 商品类型浏览, with ResourceId copied from that
            // privilege's ReParentID.
            Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName='商品类型浏览'", role);
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, '21232F297A57A5A743894A0E4A801FC3', @p1)", "ro" + tag, role);
            var browser = AdminBackOfficeTests.LogIn("ro" + tag, "admin");
            browser.Get("ProductClass/TypeList.aspx");
            // Raising the delete link without the delete privilege returns an alert and a redirect
            // back to the type list.
            string refused = browser.PostBack("lnkDeleteSelecteds", "");
            Assert.Contains("alert('权限不足');window.location.href='TypeList.aspx'", refused);
        }

        [Fact]
        public void J12_AddsBrandTiedToAClassEditsAndDeletesIt()
        {
            string tag = Tag();
            // The brand is tied to the class, which is the node's father.
            int cls = Convert.ToInt32(Db.Scalar("select fatherid from ProductClass where ID=@p0", NewClassTree(tag)));
            var browser = LogIn();
            browser.Get("ProductBrand/Edit.aspx");
            // The check box list names its boxes cblType$n. The test picks the box whose value is
            // the class id, so only that class is ticked.
            string box = Regex.Match(browser.Html, "name=\"(cblType\\$\\d+)\" value=\"" + cls + "\"").Groups[1].Value;
            Assert.Contains("添加成功", browser.Post(Form("txtName", "品牌" + tag, box, cls.ToString(), "txtSortNum", "5", "rblIsCommend", "1", "btnSave", "保存")));
            int id = Convert.ToInt32(Db.Scalar("select ID from ProductBrand where name=@p0", "品牌" + tag));
            // CID stores the ticked ids between commas, and rblIsCommend 1 sets isrecommend.
            Assert.Equal(new object[] { "," + cls + ",", 5, 1 }, Db.Rows("select CID, sort, isrecommend from ProductBrand where ID=@p0", id).Rows[0].ItemArray);

            browser.Get("ProductBrand/Edit.aspx?id=" + id);
            Assert.Contains("checked", Regex.Match(browser.Html, "<input[^>]*name=\"" + Regex.Escape(box) + "\"[^>]*>").Value);
            // Editing only the name leaves the box ticked and CID unchanged, as the query after
            // this post checks.
            Assert.Contains("修改成功", browser.Post(Form("txtName", "品牌改" + tag, "btnSave", "保存")));
            Assert.Equal("," + cls + ",", Db.Scalar("select CID from ProductBrand where name=@p0", "品牌改" + tag));

            browser.Get("ProductBrand/List.aspx");
            Assert.Contains("品牌改" + tag, browser.Post(Form("txKeyword", tag, "btnSearch", "搜索")));
            DeleteTicked(browser, "rptpb", id);
            Assert.Equal(0, Db.Scalar("select count(1) from ProductBrand where ID=@p0", id));
        }

        [Fact]
        public void J13_AddsEditsAndDeletesUnit()
        {
            string tag = Tag();
            var browser = LogIn();
            browser.Get("ProductUnit/Edit.aspx");
            // A sort that is not a number is refused. The next post sends only a valid sort, yet
            // the row is found under the name given in this post.
            Assert.Contains("排序数值值能为数字", browser.Post(Form("txtName", "盒" + tag, "txtSortNum", "x", "btnSave", "保存")));
            Assert.Contains("添加成功", browser.Post(Form("txtSortNum", "0", "btnSave", "保存")));
            int id = Convert.ToInt32(Db.Scalar("select id from ProductUnit where name=@p0", "盒" + tag));
            var viewer = LogInWith("商品单位浏览");
            viewer.Get("ProductUnit/Edit.aspx?id=" + id);
            // Saving an edit with only the browse privilege is refused.
            Assert.Contains("权限不足", viewer.Post(Form("txtName", "盒坏" + tag, "btnSave", "保存")));
            browser.Get("ProductUnit/Edit.aspx?id=" + id);
            Assert.Contains("修改成功", browser.Post(Form("txtName", "盒改" + tag, "btnSave", "保存")));
            Assert.Contains("盒改" + tag, browser.Get("ProductUnit/List.aspx"));
            DeleteTicked(browser, "rptpu", id);
            Assert.Equal(0, Db.Scalar("select count(1) from ProductUnit where id=@p0", id));
        }

        [Fact]
        public void J14_AddsListsModifiesShowsAndDeletesPropertyField()
        {
            string tag = Tag();
            // The key column is filed, and the field changed in the modify step is txtdatavalue,
            // which becomes 棉,麻,丝.
            AddListModifyShowDelete("ProductProperty", "add.aspx", "Show.aspx", "filed", Form("txtcid", "3", "txtfiled", "材质" + tag,
                "txtdatavalue", "棉,麻", "txttype", "1", "txtisrequire", "1", "txtsort", "2"), "txtdatavalue", "棉,麻,丝");

            // the row's delete link leads to delete.aspx?id=, which deletes and goes back to the list
            int other = Id("insert into ProductProperty (cid, filed, datavalue, type) values ('3', @p0, '麻', 1); select @@IDENTITY", "另" + tag);
            var browser = LogIn();
            browser.Get("ProductProperty/List.aspx");
            AdminBackOfficeTests.ClickDelete(browser, other);
            // After the delete, the browser ends on the list page.
            Assert.EndsWith("list.aspx", browser.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(0, Db.Scalar("select count(1) from ProductProperty where id=@p0", other));
        }

        [Fact]
        public void J15_AddsListsModifiesShowsAndDeletesAuctionAndRefusesABadDate()
        {
            string tag = Tag();
            var auction = Form("txtauctionname", "拍卖" + tag, "txtdescription", "说明", "txtproductid", "1", "txtproductname", "商品",
                "txtstarttime", "2030-01-02", "txtendtime", "2030-01-09 18:00", "txtprice", "10", "txtpricerange", "1.5", "txtdeposit", "5",
                "txtputoutid", "1", "txtputouttypeid", "0");
            var browser = LogIn();
            browser.Get("ProductAuction/Add.aspx");
            // A start time that is not a date is refused before the shared add runs; the dates in
            // 2030 are accepted after it.
            Assert.Contains("拍卖开始时间格式错误", browser.Post(new Dictionary<string, string>(auction) { ["txtstarttime"] = "明天", ["btnSave"] = "保存" }));
            AddListModifyShowDelete("ProductAuction", "Add.aspx", "show.aspx", "auctionname", auction, "txtprice", "12.50");
        }

        [Fact]
        public void J16_AddsListsModifiesShowsAndDeletesGroupBuy()
        {
            string tag = Tag();
            AddListModifyShowDelete("ProductTuanGou", "Add.aspx", "Show.aspx", "productName", Form("txtproductid", "1", "txtproductName", "团购" + tag,
                "txtstartime", "2030-01-02", "txtendtime", "2030-01-09", "txtdeposit", "5", "txtcount", "100", "txtdonateintegral", "2",
                "txtladdercount", "1,10", "txtladderPrice", "9,8", "txtdescription", "说明", "txtputoutid", "1"), "txtcount", "50");
        }

        /// <summary>
        /// A generated CRUD folder: add, find the row in the list, change one field, see it on the show page,
        /// then delete it with the list's tick box and delete button and check the row is gone.
        /// </summary>
        private static void AddListModifyShowDelete(string folder, string add, string show, string key, Dictionary<string, string> fields, string box, string value)
        {
            var browser = LogIn();
            browser.Get(folder + "/" + add);
            // btnSave is written into the caller's own dictionary, so the form that the
            // unprivileged admin posts below carries it too.
            fields["btnSave"] = "保存";
            Assert.Contains("保存成功", browser.Post(fields));
            // The value sent for the key column sits under "txt" plus the key, so the key
            // auctionname is looked up through txtauctionname.
            int id = Convert.ToInt32(Db.Scalar("select id from " + folder + " where " + key + "=@p0", fields["txt" + key]));
            Assert.Contains("delete.aspx?id=" + id, browser.Get(folder + "/List.aspx"));
            // Searching for the value lists the row, and searching for the value with a prefix
            // does not.
            Assert.Contains("delete.aspx?id=" + id, browser.Post(Form("txtKeyword", fields["txt" + key], "btnSearch", "搜索")));
            Assert.DoesNotContain("delete.aspx?id=" + id, browser.Post(Form("txtKeyword", "无" + fields["txt" + key], "btnSearch", "搜索")));

            // an administrator whose role holds none of these rights adds, changes and deletes nothing, nor does a delete link from outside the site
            var other = LogInWith();
            other.Get(folder + "/" + add);
            other.Post(fields);
            other.Get(folder + "/delete.aspx?id=" + id);
            other.Get(folder + "/Modify.aspx?id=" + id);
            other.Post(Form(box, value, "btnSave", "保存"));
            DeleteSelected(other, folder, id);
            // The full admin opening delete.aspx directly gets 非法进入. Exactly one row with the
            // value remains, so the unprivileged add created nothing and no delete took effect,
            // and the show page does not yet carry the new value.
            Assert.Contains("非法进入", browser.Get(folder + "/delete.aspx?id=" + id));
            Assert.Equal(1, Db.Scalar("select count(1) from " + folder + " where " + key + "=@p0", fields["txt" + key]));
            Assert.DoesNotContain(">" + value + "<", browser.Get(folder + "/" + show + "?id=" + id));

            browser.Get(folder + "/Modify.aspx?id=" + id);
            // A successful modify sends the browser back to list.aspx.
            Assert.Contains("list.aspx", browser.Post(Form(box, value, "btnSave", "保存")));
            Assert.Contains(">" + value + "<", browser.Get(folder + "/" + show + "?id=" + id));
            // Markup written straight into the key column must be shown escaped on the show page.
            Db.Scalar("update " + folder + " set " + key + "='<b>' where id=@p0", id);
            Assert.Contains("&lt;b&gt;", browser.Get(folder + "/" + show + "?id=" + id));

            DeleteSelected(browser, folder, id);
            Assert.Equal(0, Db.Scalar("select count(1) from " + folder + " where id=@p0", id));
        }

        /// <summary>Ticks the row of the ID in a generated CRUD list and clicks 删除所选.</summary>
        private static void DeleteSelected(Browser browser, string folder, int id)
        {
            browser.Get(folder + "/List.aspx");
            // Singleline lets the match span lines, and the negative lookahead keeps it inside one
            // table row. The box found is therefore the one in the row that links to Show.aspx?id=
            // with this id.
            string tick = Regex.Match(browser.Html, "name=\"(gridView\\$ctl\\d+\\$DeleteThis)\"(?:(?!</tr>).)*?Show.aspx\\?id=" + id + "\"",
                RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value;
            // Only the tick box and the button are posted, as a browser sends them.
            browser.Post(Form(tick, "on", "btnDelete", "删除所选"));
        }

        /// <summary>A type, a class under it and a node under that, made in the database; returns the node's ID.</summary>
        private static int NewClassTree(string tag)
        {
            // One insert serves every level; fatherid and parentpath come from the level above,
            // and each level gets isrecommend 1.
            string sql = "insert into ProductClass (name, fatherid, parentpath, sort, isrecommend) values (@p0, @p1, @p2, 0, 1); select @@IDENTITY";
            int type = Id(sql, "类型" + tag, 0, "0");
            int cls = Id(sql, "分类" + tag, type, "0," + type);
            return Id(sql, "子类" + tag, cls, "0," + type + "," + cls);
        }

        /// <summary>Ticks the row whose Label1 shows the ID in a Repeater list and clicks 删除所选.</summary>
        private static string DeleteTicked(Browser browser, string repeater, int id)
        {
            // Label1 shows the row's id. A control id such as rptpu_ctl02_Label1 yields ctl02,
            // from which the box name rptpu$ctl02$chkSelected is built.
            string row = Regex.Match(browser.Html, repeater + "_(ctl\\d+)_Label1[^>]*>" + id + "<").Groups[1].Value;
            // Setting __EVENTTARGET raises the lnkDeleteSelecteds link's postback, together with
            // the ticked box.
            return browser.Post(Form(repeater + "$" + row + "$chkSelected", "on", "__EVENTTARGET", "lnkDeleteSelecteds"));
        }

        private static int ClassId(string name)
        {
            return Convert.ToInt32(Db.Scalar("select ID from ProductClass where name=@p0", name));
        }

        private static int Id(string sql, params object[] values)
        {
            // The scalar from select @@IDENTITY is a decimal, which Convert.ToInt32 turns into the
            // int id.
            return Convert.ToInt32(Db.Scalar(sql, values));
        }

        private static Browser LogIn()
        {
            return AdminBackOfficeTests.LogIn("admin", "admin");
        }

        /// <summary>Logs in a new administrator whose role holds only the named privileges.</summary>
        private static Browser LogInWith(params string[] powers)
        {
            string tag = Tag();
            // Every call makes its own role and its own admin account, each named with a fresh
            // tag.
            int role = Id("insert into Role (RName, Intro) values (@p0, ''); select @@IDENTITY", "限" + tag);
            foreach (string power in powers)
            {
                // A name that matches no privilege inserts nothing, and the role goes without it.
                Db.Scalar("insert into PowerToRoles (RolesID, PowerID, ResourceId) select @p0, ID, ReParentID from Privileges where PowerName=@p1", role, power);
            }
            Db.Scalar("insert into Admin (Account, PassWord, RoleID) values (@p0, '21232F297A57A5A743894A0E4A801FC3', @p1)", "ro" + tag, role);
            return AdminBackOfficeTests.LogIn("ro" + tag, "admin");
        }

        private static string Tag()
        {
            // Takes the first eight hex digits of a new GUID, for example "3f2a9c01". That is
            // short enough to put in names and search boxes.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static Dictionary<string, string> Form(params string[] pairs)
        {
            // Pairs go name, value, name, value: ("a", "1", "b") gives {a: 1}, because the odd
            // trailing name is dropped. ToDictionary throws if a name repeats.
            return Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => pairs[2 * i], i => pairs[2 * i + 1]);
        }
    }
}
