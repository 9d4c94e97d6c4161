/*
 * Drives the agents' portal over HTTP with Browser and checks each outcome in the returned HTML
 * and in the database through Db. Each test inserts its own agents and orders with NewAgent and
 * NewOrder, using random login names and order IDs so rows left by earlier runs don't clash. It
 * then calls LogIn, which returns a Browser holding the session cookie that later Get, Post and
 * PostBack calls reuse. Payment tests build DES-encrypted query values with DESEncrypt and
 * recompute the 99bill signature with Sign. That lets a test check the site's signMsg, or send a
 * result the site must accept or refuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using VELTALIX.Shop.DBUtility;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The agents' portal (VELTALIX.Shop.AgentS) job by job, driven over HTTP on rows each test makes itself.
    /// </summary>
    public class AgentPortalTests
    {
        /// <summary>
        /// Root that relative paths resolve against: Browser uses it as HttpClient.BaseAddress, and
        /// Send and Fetch append paths to it, so it has to end with a slash.
        /// </summary>
        private const string Site = "http://127.0.0.1:8083/";
        /// <summary>
        /// Appended as "&amp;key=" by Sign; A13 and A14 pass only when it equals the key the site
        /// signs and checks with.
        /// </summary>
        private const string KqKey = "KQTESTKEY0123456";

        [Fact]
        public void A1_LogsInAndRefusesWrongPasswordAndLockedAccount()
        {
            // A top-level enabled agent with password 123456; reaching the frame shell is judged
            // by a link to Top.aspx in the answer.
            string login = NewAgent(1, 0).Item2;
            Assert.Contains("Top.aspx", LogIn(login).Html);
            Assert.Contains("登录名密码错误", LogIn(login, "654321").Html);
            // The third argument inserts IsEnable=0, so the correct password meets the
            // locked-account message instead of the shell.
            Assert.Contains("帐号已被锁定", LogIn(NewAgent(1, 0, 0).Item2).Html);
        }

        [Fact]
        public void A2_ShellShowsNameAndLevelAndLogsOut()
        {
            var agent = NewAgent(1, 0);
            var browser = LogIn(agent.Item2);
            string top = browser.Get("Top.aspx");
            // NewAgent stores McName as the login plus 商户, and level 1 is shown by its label.
            Assert.Contains(agent.Item2 + "商户", top);
            Assert.Contains("省级代理", top);
            Assert.Contains("MCList.aspx", top);
            // LinkButton1 logs out by returning script that reopens login.aspx in the top frame.
            Assert.Contains("window.open('login.aspx','_top')", browser.PostBack("LinkButton1", ""));
            browser.Get("Default.aspx");
            // With the session gone, Default.aspx redirects; AllowAutoRedirect makes Url the final
            // address.
            Assert.EndsWith("login.aspx", browser.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void A3_EditsProfileAndAddsBankAccountWithUploadedImage()
        {
            var agent = NewAgent(1, 0);
            var browser = LogIn(agent.Item2);
            // A second Browser with no login: the upload page is used without the agent's session.
            var upload = new Browser(Site);
            // savepath names the folder and exts the extensions the upload accepts.
            upload.Get("UpLoadFile.aspx?savepath=/UserFiles/&exts=.gif|.jpg");
            byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
            upload.Post(Fields("btnUpload", "上传"), "upfile", "logo.gif", gif);
            // The page answers with script setting returnValue to the saved path; group 1 captures
            // it.
            string path = Regex.Match(upload.Html, "returnValue='([^']+)'").Groups[1].Value;
            Assert.StartsWith("/UserFiles/", path);
            // Substring(1) drops the leading slash, because Fetch appends to Site, which already
            // ends with one.
            Assert.Equal(gif, Fetch(path.Substring(1)));
            // Asking for /bin/ still yields a /UserFiles/ path, and a name different from the
            // first upload of the same file.
            upload.Get("UpLoadFile.aspx?savepath=/bin/&exts=.gif|.txt");
            upload.Post(Fields("btnUpload", "上传"), "upfile", "logo.gif", gif);
            string second = Regex.Match(upload.Html, "returnValue='([^']+)'").Groups[1].Value;
            Assert.StartsWith("/UserFiles/", second);
            Assert.NotEqual(path, second);
            upload.Get("UpLoadFile.aspx?exts=.gif|.txt");
            // With no savepath given, the .txt upload gets the failure message.
            Assert.Contains("上传失败", upload.Post(Fields("btnUpload", "上传"), "upfile", "notes.txt", gif));

            // The city list preselects 110100, the City that NewAgent inserts.
            Assert.Contains("selected=\"selected\" value=\"110100\"", browser.Get("infomation.aspx"));
            // Setting __EVENTTARGET to ddlProvince acts like the list's change postback, so the
            // page refills the city and district lists for province 4000. The save post then
            // carries whatever options those lists hold, giving City 4001 and District 4002.
            browser.Post(Fields("ddlProvince", "4000", "__EVENTTARGET", "ddlProvince", "__EVENTARGUMENT", ""));
            string saved = browser.Post(Fields("txtImageUrl", path, "txtUserName", "王新", "txtMobile", "13911112222", "txtTel", "010-1234", "txAddress", "新地址8号",
                "txtName", "王新", "txtBankName", "工商银行", "txtBankNum", "6222000011112222", "btnSave", "保存"));
            Assert.Contains("修改成功", saved);
            var row = Db.Rows("select ImageUrl, UserName, Mobile, Tel, Address, Province, City, District from Agent where ID=@p0", agent.Item1).Rows[0];
            Assert.Equal(new object[] { path, "王新", "13911112222", "010-1234", "新地址8号", 4000, 4001, 4002 }, row.ItemArray);
            // The bank card goes to UserToBank with UserType 0, not to the Agent row.
            Assert.Equal("6222000011112222", Db.Scalar("select BankCard from UserToBank where UserID=@p0 and UserType=0", agent.Item1));
            // Follows the location.href of the success script, which must show the saved card.
            Assert.Contains("6222000011112222", browser.Get(Regex.Match(saved, "location.href='([^']+)'").Groups[1].Value));
            // Once saved, the card box is rendered disabled, so Inputs leaves it out of later
            // posts.
            Assert.Contains("disabled", Regex.Match(browser.Html, "<input[^>]*txtBankNum[^>]*>").Value);
        }

        [Fact]
        public void A4_ChangesPasswordAndRefusesWrongOldPassword()
        {
            var agent = NewAgent(1, 0);
            var browser = LogIn(agent.Item2);
            browser.Get("PasswordEfit.aspx");
            // The old password 000000 is wrong; the same dictionary is posted again with only
            // txtpwd changed.
            var change = Fields("txtpwd", "000000", "txtpwd2", "654321", "txtpwd3", "654321", "btnSave", "修改");
            Assert.Contains("原登录密码不正确", browser.Post(change));
            change["txtpwd"] = "123456";
            string done = browser.Post(change);
            Assert.Contains("登录密码修改成功", done);
            // Stored as uppercase hex MD5, while Md5 returns lowercase, hence ToUpperInvariant.
            Assert.Equal(Md5("654321").ToUpperInvariant(), Db.Scalar("select Password from Agent where ID=@p0", agent.Item1));
            Assert.Contains("个人资料", browser.Get(Regex.Match(done, "location.href='([^']+)'").Groups[1].Value));
            Assert.Contains("Top.aspx", LogIn(agent.Item2, "654321").Html);
        }

        [Fact]
        public void A5_ListsSubordinatesAndDeletesOnlyOneWithoutItsOwn()
        {
            // A tree of province, two cities under it and a county under the first city; the
            // province's list must show its grandchild too.
            var province = NewAgent(1, 0);
            var city = NewAgent(2, province.Item1);
            var other = NewAgent(2, province.Item1);
            var county = NewAgent(3, city.Item1);
            var browser = LogIn(province.Item2);
            string list = browser.Get("MCList.aspx");
            Assert.Contains(city.Item2, list);
            Assert.Contains(other.Item2, list);
            Assert.Contains(county.Item2, list);

            // A city with a county below it is refused and its row stays.
            Assert.Contains("包含有下线商家", DeleteAgent(browser, city.Item1));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from Agent where ID=@p0", city.Item1)));
            // An agent with no subordinates is deleted, and the list DeleteAgent returns no longer
            // names it.
            Assert.DoesNotContain(other.Item2, DeleteAgent(browser, other.Item1));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from Agent where ID=@p0", other.Item1)));
        }

        [Fact]
        public void A6_EntersSaleForMemberAndOpensBankChooser()
        {
            var agent = NewAgent(1, 0);
            var browser = LogIn(agent.Item2);
            browser.Get("salesentry.aspx");
            // 999999999 is not a member number; hidMoney and hidPayType are posted as hidden
            // values.
            var sale = Fields("txtAccountNum", "999999999", "txtPname", "净水器", "txtPric", "50", "txtNum", "2", "txtUserName", "赵六",
                "txtMobile", "13922223333", "txtAddress", "示例路6号", "hidMoney", "0.01", "hidPayType", "2", "btnSave", "提交并付款");
            Assert.Contains("不存在该会员编号", browser.Post(sale));
            sale["txtAccountNum"] = "100001";
            // Success answers with a window.open of the payment page; OpenedUrl captures its
            // address.
            string pay = OpenedUrl(browser.Post(sale));
            // The order is found by CommFlag, which holds the entering agent's ID.
            var order = Db.Rows("select O_ID, O_Total, O_Status, O_UserID from SYS_Order where CommFlag=@p0", agent.Item1).Rows[0];
            // Skips O_ID; O_Total is 50 × 2 = 100 from price and count, status 0 and O_UserID 1.
            Assert.Equal(new object[] { 100m, 0, 1 }, order.ItemArray.Skip(1));
            Assert.Equal("净水器", Db.Scalar("select OD_ProductName from SYS_AgentOrderDetails where O_ID=@p0", order[0]));
            Assert.StartsWith("/PaymentKQpay/default.aspx?orderID=" + order[0] + "&", pay);
            // Pay type 2 goes to the 99bill page, and money carries DESEncrypt("16"), not the
            // posted 0.01.
            Assert.EndsWith("&money=" + DESEncrypt.Encrypt("16"), pay);
            Assert.Contains("value=\"ICBC\"", browser.Get(pay.Substring(1)));
        }

        [Fact]
        public void A7_PaysUnpaidOrderAgainThroughAlipay()
        {
            var agent = NewAgent(1, 0);
            var order = NewOrder(agent.Item1, 0);
            var browser = LogIn(agent.Item2);
            // Another agent's unpaid order; opening it by ID must not show its order line.
            var foreign = NewOrder(NewAgent(1, 0).Item1, 0);
            Assert.DoesNotContain("商品" + foreign.Item2, browser.Get("salesentry.aspx?id=" + foreign.Item1));
            browser.Get("salesentry.aspx?id=" + order.Item1);
            // 16 is the O_UpdateTotal that NewOrder inserts.
            Assert.Contains("16", browser.Html);
            // Reposts the loaded order with hidPayType 1; the other fields come from the page.
            string pay = OpenedUrl(browser.Post(Fields("hidPayType", "1", "btnSave", "提交并付款")));
            // Alipay is keyed by O_ID (Item2), while the 99bill link uses orderID.
            Assert.StartsWith("/PaymentAlipay/AliPay.aspx?aliorderID=" + order.Item2 + "&", pay);
            // O_BuyType moves from the 2 that NewOrder inserts to 1.
            Assert.Equal(1, Db.Scalar("select O_BuyType from SYS_Order where O_CommID=@p0", order.Item1));
            Assert.Contains("name=\"total_fee\" value=\"16\"", browser.Get(pay.Substring(1)));
        }

        [Fact]
        public void A8_ListsOrdersAndShowsAnOrdersLines()
        {
            var agent = NewAgent(1, 0);
            var first = NewOrder(agent.Item1, 0);
            // Status 4, so the list is not limited to unpaid orders.
            var second = NewOrder(agent.Item1, 4);
            int subAgent = NewAgent(2, agent.Item1).Item1, otherAgent = NewAgent(1, 0).Item1;
            var sub = NewOrder(subAgent, 0);
            var foreign = NewOrder(otherAgent, 0);
            // A Browser with no session gets the script that sends it to log in.
            Assert.Contains("window.open('login.aspx','_top')", new Browser(Site).Get("OrderList.aspx"));
            var browser = LogIn(agent.Item2);
            // id filters to one agent: a subordinate's orders show, an unrelated agent's do not.
            Assert.Contains(sub.Item2, browser.Get("OrderList.aspx?id=" + subAgent));
            Assert.DoesNotContain(foreign.Item2, browser.Get("OrderList.aspx?id=" + otherAgent));
            string list = browser.Get("OrderList.aspx");
            Assert.Contains(first.Item2, list);
            Assert.Contains(second.Item2, list);
            Assert.Contains("salesentry.aspx?id=" + first.Item1, list);
            // The postback link attributes are HTML-encoded, so the page is decoded first; the
            // first lnkShowOrder link, posted back, must list second's line.
            string button = Regex.Match(WebUtility.HtmlDecode(list), "__doPostBack\\('([^']+lnkShowOrder)'").Groups[1].Value;
            Assert.Contains("商品" + second.Item2, browser.PostBack(button, ""));
        }

        [Fact]
        public void A9_ListsCommissionPayoutsWithDateSearchAndSecondPage()
        {
            // Same check against the commission payout table and page.
            Payouts("ReturnCommission", "ReturnCommissions.aspx");
        }

        [Fact]
        public void A10_ListsReferralPayoutsWithDateSearchAndSecondPage()
        {
            // Same check against the referral payout table and page.
            Payouts("ReturnFromSpread", "ReturnSpread.aspx");
        }

        [Fact]
        public void A11_AlipayPageBuildsGatewayForm()
        {
            // Opened without login; only aliorderID is plain, the other values are DES-encrypted.
            string form = new Browser(Site).Get("PaymentAlipay/AliPay.aspx?aliorderID=A11ORDER&aliorder=" + DESEncrypt.Encrypt("净水器")
                + "&alibody=" + DESEncrypt.Encrypt("代理商录入") + "&alimoney=" + DESEncrypt.Encrypt("32"));
            var fields = Browser.Inputs(form);
            Assert.Equal("A11ORDER", fields["out_trade_no"]);
            Assert.Equal("32", fields["total_fee"]);
            Assert.Contains("Ali_notify_url.aspx", fields["notify_url"]);
            // The page submits its form to the gateway by itself.
            Assert.Contains("document.forms['alipaysubmit'].submit()", form);
        }

        [Fact]
        public void A12_AlipayNotificationUnverifiedLeavesOrderUnpaid()
        {
            var order = NewOrder(NewAgent(1, 0).Item1, 0);
            // A notification with made-up notify_id and sign; the page answers fail and the order
            // stays at status 0.
            string answer = Send("PaymentAlipay/Ali_notify_url.aspx", Fields("out_trade_no", order.Item2, "total_fee", "16.00",
                "trade_status", "TRADE_SUCCESS", "notify_id", "n1", "sign", "s1"));
            Assert.Equal("fail", answer.Trim());
            Assert.Equal(0, Db.Scalar("select O_Status from SYS_Order where O_CommID=@p0", order.Item1));
        }

        [Fact]
        public void A13_KqSendFormIsSignedWithPayMethodKey()
        {
            var agent = NewAgent(1, 0);
            var browser = LogIn(agent.Item2);
            browser.Get("PaymentKQpay/default.aspx?orderID=A13ORDER&order=" + DESEncrypt.Encrypt("净水器")
                + "&body=" + DESEncrypt.Encrypt("代理商录入") + "&money=" + DESEncrypt.Encrypt("16"));
            // Picks ICBC; an image button posts as its .x and .y coordinates.
            string send = browser.Post(Fields("rblBnakList", "ICBC", "imgBtnSubmit.x", "5", "imgBtnSubmit.y", "5"));
            Assert.Contains("中国工商银行", send);
            Assert.Contains("action=\"http://127.0.0.1:8083/99bill/gateway\"", send);
            var f = Browser.Inputs(send);
            // orderAmount is 16 × 100 = 1600; payerName is the agent's login name.
            Assert.Equal(new[] { "A13ORDER", "1600", agent.Item2, "ICBC" }, new[] { f["orderId"], f["orderAmount"], f["payerName"], f["bankId"] });
            // The signed fields in the order Sign joins them; the order changes the MD5.
            string[] names = { "inputCharset", "pageUrl", "bgUrl", "version", "language", "signType", "merchantAcctId", "payerName", "payerContactType",
                "payerContact", "orderId", "orderAmount", "orderTime", "productName", "productNum", "productId", "productDesc", "ext1", "ext2",
                "payType", "bankId", "redoFlag", "pid" };
            Assert.Equal(Sign(names.Select(n => Tuple.Create(n, f[n]))).ToUpperInvariant(), f["signMsg"]);
            // A tradeno holding <b> must come back HTML-encoded.
            Assert.Contains("A13&lt;b&gt;", browser.Get("PaymentKQpay/PaySend.aspx?tradeno=A13%3Cb%3E&proname=" + DESEncrypt.Encrypt("净水器")
                + "&note=" + DESEncrypt.Encrypt("代理商录入") + "&money=" + DESEncrypt.Encrypt("16") + "&bank=ICBC"));
        }

        [Fact]
        public void A14_KqResultSignedWithKeyMarksOrderAndBadSignatureChangesNothing()
        {
            int agent = NewAgent(1, 0).Item1;
            var paid = NewOrder(agent, 0);
            var forged = NewOrder(agent, 0);
            // A correctly signed result gets the success message and moves the order to status 6.
            Assert.Contains("msg=支付成功", KqResult(paid.Item2, true));
            Assert.Equal(6, Db.Scalar("select O_Status from SYS_Order where O_CommID=@p0", paid.Item1));
            // A wrong signMsg gets the error message and leaves the order at status 0.
            Assert.Contains("msg=错误", KqResult(forged.Item2, false));
            Assert.Equal(0, Db.Scalar("select O_Status from SYS_Order where O_CommID=@p0", forged.Item1));
        }

        /// <summary>A9/A10: 12 payouts in one month and 1 later; page 2 of all, then a search of that month and its page 2.</summary>
        private static void Payouts(string table, string page)
        {
            var agent = NewAgent(1, 0);
            // Rows 1 to 12 fall on 2020-01-01 to 2020-01-12 with ReturnMoney 101 to 112; row 13
            // falls on 2021-03-01.
            for (int i = 1; i <= 13; i++)
            {
                Db.Scalar("insert into " + table + " (UserID, ReturnMoney, Status, CreatDate, sType) values (@p0, @p1, 0, @p2, 0)",
                    agent.Item1, 100m + i, i == 13 ? new DateTime(2021, 3, 1) : new DateTime(2020, 1, i));
            }
            var browser = LogIn(agent.Item2);
            // Counts rows by the agent's McName, which each payout row shows once.
            Func<string, int> rows = html => Regex.Matches(html, Regex.Escape(agent.Item2 + "商户")).Count;
            Assert.Equal(10, rows(browser.Get(page)));
            // 13 rows at 10 a page: page 1 shows 10 and page 2 shows 3.
            Assert.Equal(3, rows(browser.PostBack("pager", "2")));
            // Reopened so the search posts from a fresh page 1.
            browser.Get(page);
            // January 2020 holds 12 rows: 10 on page 1, then 2 on page 2 without the 2021 row.
            Assert.Equal(10, rows(browser.Post(Fields("calCreatDate", "2020-01-01", "calOperateDate", "2020-01-31", "btnSearch", "查询"))));
            string second = browser.PostBack("pager", "2");
            Assert.Equal(2, rows(second));
            Assert.DoesNotContain("2021-03-01", second);
        }

        private static Tuple<int, string> NewAgent(int level, int toAgent, int enabled = 1)
        {
            // "t" plus 12 hex digits of a new GUID gives a 13-character login.
            string login = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Password is uppercase MD5 of 123456, LogIn's default; City 110100 is what A3 expects
            // preselected. SCOPE_IDENTITY comes back as decimal, hence Convert.ToInt32.
            int id = Convert.ToInt32(Db.Scalar("insert into Agent (LoginName, Password, McName, UserName, Mobile, Tel, Province, City, District, Address, "
                + "AgentLevel, ToAgent, IsEnable, IsEnLm, sortNum, RmType, RmUserID) values (@p0, @p1, @p2, '联系人', '13900000000', '', 110000, 110100, 110101, "
                + "'示例路', @p3, @p4, @p5, 0, 0, 0, 0); select SCOPE_IDENTITY()", login, Md5("123456").ToUpperInvariant(), login + "商户", level, toAgent, enabled));
            return Tuple.Create(id, login);
        }

        /// <summary>An agent's order of 100.00 (to pay: 16.00) with one line; returns O_CommID and O_ID.</summary>
        private static Tuple<int, string> NewOrder(int agent, int status)
        {
            // "T" plus 16 hex digits keeps O_ID unique per test.
            string oid = "T" + Guid.NewGuid().ToString("N").Substring(0, 16);
            // O_Total 100, O_UpdateTotal 16, O_BuyType 2 and O_UserID 1; CommFlag ties the order
            // to the agent.
            int id = Convert.ToInt32(Db.Scalar("insert into SYS_Order (O_ID, O_Type, O_UserName, O_UserMobile, O_UserAddress, O_Total, O_UpdateTotal, O_Status, "
                + "O_Note, O_BuyType, O_UserID, CommFlag) values (@p0, 1, '收货人', '13900000000', '示例路', 100, 16, @p1, '代理商录入', 2, 1, @p2); select SCOPE_IDENTITY()",
                oid, status, agent));
            // The line is named 商品 plus O_ID, so a page can be searched for one order's line.
            Db.Scalar("insert into SYS_AgentOrderDetails (O_ID, OD_ProductName, OD_UserID, OD_Price, OD_Count, OD_Total) values (@p0, @p1, 1, 50, 2, 100)", oid, "商品" + oid);
            return Tuple.Create(id, oid);
        }

        internal static Browser LogIn(string login, string password = "123456")
        {
            var browser = new Browser(Site);
            // Opened first so Post carries the page's hidden fields; the result is returned
            // whatever the outcome, and callers read Html.
            browser.Get("login.aspx");
            browser.Post(Fields("txUsername", login, "txPassword", password, "ImageButton1.x", "5", "ImageButton1.y", "5"));
            return browser;
        }

        private static string DeleteAgent(Browser browser, int id)
        {
            browser.Get("MCList.aspx");
            // Takes the checkbox name whose row then shows the ID, skipping tags and whitespace.
            // The trailing "<" keeps ID 12 from matching a row of 123.
            string box = Regex.Match(browser.Html, "name=\"([^\"]+chkSelected)\"[^>]*>(?:</[^>]+>|<[^>]+>|\\s)*" + id + "<").Groups[1].Value;
            Assert.NotEmpty(box);
            // Ticks that box and fires the delete-selected postback.
            return browser.Post(Fields(box, "on", "__EVENTTARGET", "lnkDeleteSelecteds", "__EVENTARGUMENT", ""));
        }

        /// <summary>99bill's result for an order of 16.00, signed with the key or not; returns the page's answer.</summary>
        private static string KqResult(string orderId, bool signed)
        {
            var fields = new List<Tuple<string, string>>();
            foreach (string pair in ("merchantAcctId=1001000000001&version=v2.0&language=1&signType=1&payType=10&bankId=ICBC&orderId=" + orderId
                + "&orderTime=20240101120000&orderAmount=1600&dealId=D1&bankDealId=B1&dealTime=20240101120100&payAmount=1600&fee=0&ext1=&ext2=&payResult=10&errCode=").Split('&'))
            {
                // "ext1=" splits into "ext1" and "", so Sign leaves it out.
                fields.Add(Tuple.Create(pair.Split('=')[0], pair.Split('=')[1]));
            }
            // The list keeps the order Sign needs; the dictionary is what gets posted.
            var form = fields.ToDictionary(f => f.Item1, f => f.Item2);
            form["signMsg"] = signed ? Sign(fields) : new string('0', 32);
            return Send("PaymentKQpay/PayReceive.aspx", form);
        }

        /// <summary>Posts a form as an outside server does (no session); returns the answer.</summary>
        private static string Send(string path, Dictionary<string, string> form)
        {
            // A new HttpClient with no cookies, waited on synchronously.
            return new HttpClient().PostAsync(Site + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        private static byte[] Fetch(string path)
        {
            return new HttpClient().GetByteArrayAsync(Site + path).Result;
        }

        /// <summary>The 99bill signature: MD5 of name=value pairs (empty values left out) and the key, joined with &amp;.</summary>
        private static string Sign(IEnumerable<Tuple<string, string>> fields)
        {
            // For (a,"1"), (b,""), (c,"2") it hashes "a=1&c=2&key=" plus KqKey; the result is
            // lowercase.
            return Md5(string.Join("&", fields.Where(f => f.Item2 != "").Select(f => f.Item1 + "=" + f.Item2)) + "&key=" + KqKey);
        }

        internal static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                // UTF-8 bytes, each as two lowercase hex digits: 32 characters.
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        private static string OpenedUrl(string html)
        {
            // The first window.open with one quoted argument; an empty string when none is found.
            return Regex.Match(html, "window.open\\('([^']+)'\\)").Groups[1].Value;
        }

        internal static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            // Arguments alternate name and value; an odd count throws, and a repeated name keeps
            // its last value.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                fields[pairs[i]] = pairs[i + 1];
            }
            return fields;
        }
    }
}
