/*
 * Checks the storefront's member centre over HTTP with Browser, Db and the helpers of
 * StorefrontTests and AgentPortalTests. Read-only tests log in as member1 against seeded rows, and
 * where figures can change they read the expected values from the database just before loading the
 * page. Tests that write create a fresh member through NewMemberLoggedIn, so member1's seeded data
 * stays as the read-only tests expect. Each change is checked twice: in the page's answer and in
 * the rows afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using VELTALIX.Shop.DBUtility;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The storefront's member centre (S14-S27): member1's pages on db/seed/12_member_centre.sql, and what
    /// a member changes on a member of the test's own (StorefrontTests.NewMember).
    /// </summary>
    public class MemberCentreTests
    {
        private static Dictionary<string, string> Fields(params string[] pairs)
        {
            // Same alternating name/value rule as AgentPortalTests.Fields.
            return AgentPortalTests.Fields(pairs);
        }

        /// <summary>A new member, logged in; its UID comes back in uid.</summary>
        private static Browser NewMemberLoggedIn(out int uid)
        {
            // The account's UID is looked up so tests can check its rows; 123456 must be the
            // password NewMember gives.
            string account = StorefrontTests.NewMember();
            uid = Convert.ToInt32(Db.Scalar("select UID from Members where Account=@p0", account));
            return StorefrontTests.LogIn(account, "123456");
        }

        [Fact]
        public void S14_HomeShowsAccountBalanceStarsUnpaidOrdersMessagesAndLastOrders()
        {
            // Expected figures are read before the page loads; TotalStars minus Stars is the
            // points already used.
            var bonus = Db.Rows("select Rebated, Stars, TotalStars-Stars from RebatesByBonus where UserID=1").Rows[0];
            object unpaid = Db.Scalar("select count(1) from SYS_Order where O_Status=0 and O_UserID=1");
            // Every order sharing the latest time; several can tie, so the page must show at least
            // one of them.
            var newest = Db.Rows("select O_ID from SYS_Order where O_UserID=1 and O_Opratedatetime=(select max(O_Opratedatetime) from SYS_Order where O_UserID=1)");
            string home = StorefrontTests.LogIn("member1", "123456").Get("UserCenter/Home.aspx");
            Assert.Contains("您好，member1　会员编号：100001", home);
            // The seed gives member1 two messages, shown as a link to MyMessage.aspx.
            Assert.Contains("站内消息:<a href=\"MyMessage.aspx\"><span style=\"color:#BA0808; font-size:14px;\">&nbsp;2&nbsp;</span></a>条", home);
            Assert.Contains("账户余额：" + bonus[0] + " 元", home);
            // The three RebatesByBonus figures and the unpaid count joined as the page prints
            // them.
            Assert.Contains("积分：" + bonus[1] + "　已用积分：" + bonus[2] + "　待付款订单：" + unpaid + " 个", home);
            Assert.Contains(newest.Rows.Cast<DataRow>(), row => home.Contains("<td width=\"114\" align=\"center\">" + row[0] + "</td>"));
            Assert.Contains("<a href=\"/UserCenter/SetBank.aspx\">银行信息</a>", home);
        }

        [Fact]
        public void AVisitorIsSentToLogInAndBackToTheMemberHome()
        {
            var browser = new Browser(StorefrontTests.Site);
            // The guard answers with script, not a redirect, and carries a lowercase returl.
            string guard = browser.Get("UserCenter/Home.aspx");
            Assert.Contains("window.location.href='login.aspx?returl=/userCenter/home.aspx'", guard);
            Assert.DoesNotContain("会员编号", guard);

            // Read in the same Browser, so the code belongs to this session's captcha.
            string code = StorefrontTests.ReadCaptcha(browser);
            browser.Get("UserCenter/login.aspx?returl=/userCenter/home.aspx");
            // After login the site redirects to returl; Url is the address reached after the
            // redirect.
            string home = browser.Post(Fields("txtUserName", "member1", "txtUserPwd", "123456", "txtCode", code, "ibnLogin.x", "5", "ibnLogin.y", "5"));
            Assert.Equal("/userCenter/home.aspx", browser.Url.AbsolutePath);
            Assert.Contains("会员编号：100001", home);

            // A Cookie header written by hand with UserID=1; UseCookies is false so the handler
            // doesn't replace it.
            var forged = new HttpRequestMessage(HttpMethod.Get, StorefrontTests.Site + "UserCenter/Home.aspx");
            forged.Headers.Add("Cookie", "dravivan=UserID=1");
            forged.Headers.Add("User-Agent", "Mozilla/5.0");
            guard = new HttpClient(new HttpClientHandler { UseCookies = false }).SendAsync(forged).Result.Content.ReadAsStringAsync().Result;
            // That cookie alone does not pass the guard.
            Assert.Contains("window.location.href='login.aspx?returl=/userCenter/home.aspx'", guard);
            Assert.DoesNotContain("会员编号", guard);

            // Each page's guard puts its own path in returl.
            foreach (string page in new[] { "MyAccountBalance", "MyMessage", "SetBank", "SetSecPwd" })
            {
                Assert.Contains("login.aspx?returl=/UserCenter/" + page + ".aspx'", new Browser(StorefrontTests.Site).Get("UserCenter/" + page + ".aspx"));
            }
        }

        [Fact]
        public void S15_MyOrdersListsEveryOrderAndTheTimeSearchOnlyRecentOnes()
        {
            var browser = StorefrontTests.LogIn("member1", "123456");
            string all = browser.Get("UserCenter/MyOrder.aspx");
            Assert.Contains("300000000009", all);
            // A line shows the product link, then price times count in brackets.
            Assert.Contains("href=\"/product/1011.aspx\">纯棉衬衫</a>&nbsp;(129.00*1)", all);
            // Pay links follow each order's pay type: 99bill for one, Alipay for another.
            Assert.Contains("href=\"/PaymentKQpay/default.aspx?orderID=300000000001&", all);
            Assert.Contains("href=\"/PaymentAlipay/AliPay.aspx?aliorderID=300000000002&", all);
            Assert.Contains("退单,交易失败", all);

            // action=time with k = DESEncrypt("one") narrows to recent orders: 300000000008 stays
            // and 300000000009 drops.
            string month = browser.Get("UserCenter/MyOrder.aspx?action=time&k=" + DESEncrypt.Encrypt("one"));
            Assert.Contains("300000000008", month);
            Assert.DoesNotContain("300000000009", month);

            // an order line whose product has since been deleted
            int uid;
            var buyer = NewMemberLoggedIn(out uid);
            string oid = "T" + Guid.NewGuid().ToString("N").Substring(0, 16);
            Db.Scalar("insert into SYS_Order (O_ID, O_UserName, O_Total, O_UpdateTotal, O_Status, O_BuyType, O_UserID) values (@p0, '会员', 58, 58, 0, 2, @p1)", oid, uid);
            // OD_CommID 987654 is given no product row here; the line must still show 29.00 × 2.
            Db.Scalar("insert into SYS_OrderDetails (O_ID, OD_CommID, OD_UserID, OD_Price, OD_Count, OD_Total) values (@p0, 987654, @p1, 29, 2, 58)", oid, uid);
            Assert.Contains("(29.00*2)", buyer.Get("UserCenter/MyOrder.aspx"));
        }

        [Fact]
        public void S16_AddsAnAddressThroughTheAreaSelectsEditsItMakesItDefaultAndDeletesAnother()
        {
            var browser = NewMemberLoggedIn(out int uid);
            // Loads a level of the area list for a parent code and takes the value of the option
            // with the given name.
            Func<string, string, string, string> option = (funcNo, code, name) => Regex.Match(
                browser.Get("UserControls/GetInnerData.aspx?FuncNo=" + funcNo + "&oID=" + code), "value=\"(\\d+)\">" + name + "<").Groups[1].Value;
            // Province, then city, then district, each looked up under the previous result.
            string district = option("1.2.2", option("1.2.1", option("1.1.9", "", "浙江省"), "杭州市"), "西湖区");
            Assert.Equal("330106", district);

            for (int i = 1; i <= 2; i++)
            {
                browser.Get("UserCenter/DeliveryAddress.aspx");
                // Names start with <b>, to check that the page encodes them.
                Assert.Contains("添加成功", browser.Post(Fields("txtDA_UserName", "<b>收货人" + i, "DropDownListCityState", district,
                    "txtDA_AreaCodeInfo", "文三路" + i + "号", "txtPhone", "0571-8800000" + i, "txtDA_Mobile", "1370000000" + i, "imgAdd.x", "5", "imgAdd.y", "5")));
            }
            // Ordered by ID so first is the first address added.
            var ids = Db.Rows("select ID from DeliveryUserAddress where UserID=@p0 order by ID", uid);
            int first = Convert.ToInt32(ids.Rows[0][0]), second = Convert.ToInt32(ids.Rows[1][0]);
            Assert.Contains("&lt;b&gt;收货人2", browser.Get("UserCenter/DeliveryAddress.aspx"));
            // A second member can neither see first by its ID nor delete it; the single row left
            // at the end is first.
            var other = NewMemberLoggedIn(out _);
            Assert.DoesNotContain("收货人1", other.Get("UserCenter/DeliveryAddress.aspx?action=edit&dID=" + first));
            other.Get("UserCenter/DeliveryAddress.aspx?action=del&dID=" + first);

            browser.Get("UserCenter/DeliveryAddress.aspx?action=edit&dID=" + first);
            // The edit page puts the area code into txtDropDownListCityState.
            Assert.Equal("330106", Browser.Inputs(browser.Html)["txtDropDownListCityState"]);
            Assert.Contains("修改成功", browser.Post(Fields("txtDA_UserName", "新收货人", "DropDownListCityState", "110102",
                "txtDA_AreaCodeInfo", "西单1号", "imgAdd.x", "5", "imgAdd.y", "5")));
            Assert.Contains("设置成功", browser.Get("UserCenter/DeliveryAddress.aspx?action=default&dID=" + first));
            Assert.Contains("删除成功", browser.Get("UserCenter/DeliveryAddress.aspx?action=del&dID=" + second));

            // One row remains: the edited first, now default, after second is deleted.
            var rows = Db.Rows("select UserName, AreaCode, AreaCodeInfo, `Default` from DeliveryUserAddress where UserID=@p0", uid);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(new object[] { "新收货人", "110102", "西单1号", 1 }, rows.Rows[0].ItemArray);
            // The address reads as area names plus the street, with the default marker.
            Assert.Contains("北京市市辖区西城区西单1号(默认收货地址)", browser.Get("UserCenter/DeliveryAddress.aspx"));
        }

        [Fact]
        public void S17_SavesPersonalInfoFirstAddedThenUpdated()
        {
            var browser = NewMemberLoggedIn(out int uid);
            Db.Scalar("update Members set Email='s17old@sample-shop.example' where UID=@p0", uid);
            // The email box is filled from Members, set directly just above.
            Assert.Equal("s17old@sample-shop.example", Browser.Inputs(browser.Get("UserCenter/MyAccount.aspx"))["txtUserMail"]);
            // An empty birthday is refused.
            Assert.Contains("请输入正确的生日", browser.Post(Fields("txtUserBirthday", "", "imgUpdate.x", "5", "imgUpdate.y", "5")));
            // Reloads the page before each save so the post carries fresh hidden fields.
            Func<string, string> save = mobile =>
            {
                browser.Get("UserCenter/MyAccount.aspx");
                return browser.Post(Fields("txtUserMobile", mobile, "txtUserTel", "010-66660000", "txtUserMail", "s17@sample-shop.example",
                    "txtUserBirthday", "1988-08-08", "DropDownZhiYe", "2", "DropDownUserSex", "1", "imgUpdate.x", "5", "imgUpdate.y", "5"));
            };
            // The first save adds the MembersInfo row; the second updates it, so the row ends with
            // the second mobile.
            Assert.Contains("修改成功", save("13811110000"));
            Assert.Contains("修改成功", save("13822220000"));

            var info = Db.Rows("select WorkRange, Sex, MobilePhone, HomePhone, Birthday from MembersInfo where UID=@p0", uid).Rows[0];
            // WorkRange comes back as the string "2"; Sex as the number 1.
            Assert.Equal(new object[] { "2", 1, "13822220000", "010-66660000", new DateTime(1988, 8, 8) }, info.ItemArray);
            Assert.Equal("s17@sample-shop.example", Db.Scalar("select Email from Members where UID=@p0", uid));
            string page = browser.Get("UserCenter/MyAccount.aspx");
            Assert.Contains("value=\"1988-08-08\"", page);
            Assert.Contains("<option selected=\"selected\" value=\"2\">职员</option>", page);
            Assert.Contains("<option selected=\"selected\" value=\"1\">女</option>", page);
        }

        [Fact]
        public void S18_ChangesTheLoginPasswordAndLogsInWithTheNewOne()
        {
            string account = StorefrontTests.NewMember();
            var browser = StorefrontTests.LogIn(account, "123456");
            browser.Get("UserCenter/SetPwd.aspx");
            // Mismatched entries are refused.
            Assert.Contains("两次密码不一致", browser.Post(Fields("txtPwd", "abc789", "txtPwdQ", "abc788", "imgUpdatePwd.x", "5", "imgUpdatePwd.y", "5")));
            Assert.Contains("密码修改成功", browser.Post(Fields("txtPwd", "abc789", "txtPwdQ", "abc789", "imgUpdatePwd.x", "5", "imgUpdatePwd.y", "5")));

            // A login with the new password lands on the member home.
            Assert.Equal("/UserCenter/Home.aspx", StorefrontTests.LogIn(account, "abc789").Url.AbsolutePath);
            // The old password no longer works.
            Assert.Contains("用户名或密码错误", StorefrontTests.LogIn(account, "123456").Html);
        }

        [Fact]
        public void S19_ChangesTheSecondPasswordAndRefusesAWrongOldOne()
        {
            var browser = NewMemberLoggedIn(out int uid);
            Func<string, string> change = old =>
            {
                browser.Get("UserCenter/SetSecPwd.aspx");
                return browser.Post(Fields("txtOldPwd", old, "txtPwd", "sec999", "txtPwdQ", "sec999", "imgUpdatePwd.x", "5", "imgUpdatePwd.y", "5"));
            };
            Assert.Contains("旧二级密码错误", change("654321"));
            // Still uppercase MD5 of 123456 after the refusal, the second password NewMember
            // gives.
            Assert.Equal(AgentPortalTests.Md5("123456").ToUpperInvariant(), Db.Scalar("select SecPassWord from Members where UID=@p0", uid));
            Assert.Contains("二级密码修改成功", change("123456"));
            Assert.Equal(AgentPortalTests.Md5("sec999").ToUpperInvariant(), Db.Scalar("select SecPassWord from Members where UID=@p0", uid));
        }

        [Fact]
        public void S20_SetsTheBankAccountAndChangesItOnlyAfterTheSecondPassword()
        {
            var browser = NewMemberLoggedIn(out int uid);
            browser.Get("UserCenter/SetBank.aspx");
            // No change button before any bank account exists.
            Assert.DoesNotContain("name=\"btnReset\"", browser.Html);
            Assert.Contains("设置成功", browser.Post(Fields("txtName", "张三", "txtBankCard", "6222000000001111", "txtBankName", "工商银行",
                "txtContact", "13700001111", "btnSubmit", "提交")));

            browser.Get("UserCenter/SetBank.aspx");
            // Once saved, the boxes are disabled and the submit button is gone.
            Assert.Contains("disabled=\"disabled\"", browser.Html);
            Assert.DoesNotContain("name=\"btnSubmit\"", browser.Html);
            // The change button first asks for the second password.
            Assert.Contains("name=\"txtSecPwd\"", browser.Post(Fields("btnReset", "修改")));
            // A wrong second password keeps the form closed.
            Assert.Contains("您输入的二级密码错误", browser.Post(Fields("txtSecPwd", "000000", "btnCheck", "确定")));
            Assert.DoesNotContain("name=\"btnSubmit\"", browser.Html);
            // The correct one brings back the submit button.
            Assert.Contains("name=\"btnSubmit\"", browser.Post(Fields("txtSecPwd", "123456", "btnCheck", "确定")));
            Assert.Contains("修改成功", browser.Post(Fields("txtName", "张三", "txtBankCard", "6222000000002222", "txtBankName", "建设银行",
                "txtContact", "13700001111", "btnSubmit", "提交")));

            var bank = Db.Rows("select BankCard, BankName from UserToBank where UserID=@p0 and UserType=0", uid);
            // The change updates the one row rather than adding another.
            Assert.Equal(1, bank.Rows.Count);
            Assert.Equal(new object[] { "6222000000002222", "建设银行" }, bank.Rows[0].ItemArray);
        }

        [Fact]
        public void S21_BalanceShowsOnMyAccountBalanceAndDeposit()
        {
            // The Rebated value as ToString prints it, the same text the page must show.
            string balance = Db.Scalar("select Rebated from RebatesByBonus where UserID=1").ToString();
            var browser = StorefrontTests.LogIn("member1", "123456");
            Assert.Contains("账户余额：" + balance + " 元　<a href=\"Deposit.aspx\">充值</a>", browser.Get("UserCenter/MyAccountBalance.aspx"));
            Assert.Contains("账户余额：" + balance + " 元", browser.Get("UserCenter/Deposit.aspx"));
        }

        [Fact]
        public void S22_RebatesOfTheLast15DaysAndTheDailySales()
        {
            var browser = StorefrontTests.LogIn("member1", "123456");
            string rebates = browser.Get("UserCenter/MyRebates.aspx");
            // Yesterday's rebate of 3.25, dated as yyyy/MM/dd.
            Assert.Contains("<td>" + DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd") + "</td><td>3.25</td>", rebates);
            Assert.Contains("<td>2.50</td>", rebates);
            // The seeded 9.99 rebate must not appear.
            Assert.DoesNotContain("9.99", rebates);
            Assert.Contains("javascript:SaleRecord(15)", rebates);

            // Daily sales for 15 days come from GetInnerData with FuncNo 1.5.2.
            string sales = browser.Get("UserControls/GetInnerData.aspx?FuncNo=1.5.2&oID=15");
            Assert.Contains("<th>当天营业额</th>", sales);
            Assert.Contains("<td>" + DateTime.Now.AddDays(-3).ToString("yyyy/MM/dd") + "</td>", sales);
            // A date three months back is outside the list.
            Assert.DoesNotContain(DateTime.Now.AddMonths(-3).ToString("yyyy/MM/dd"), sales);
            // Without a login the table is not returned.
            Assert.DoesNotContain("当天营业额", new Browser(StorefrontTests.Site).Get("UserControls/GetInnerData.aspx?FuncNo=1.5.2&oID=15"));
        }

        [Fact]
        public void S23_WithdrawsRebatesAndRefusesAnAmountAboveTheBalance()
        {
            var browser = NewMemberLoggedIn(out int uid);
            // A balance of 100 and spending of 800 for the new member.
            Db.Scalar("insert into RebatesByBonus (UserID, Stars, TotalStars, Rebated, TotalSpend, TotalOut) values (@p0, 0, 0, 100, 800, 0)", uid);
            browser.Get("UserCenter/OutRebates.aspx");
            Assert.Contains("返利余额：100.00 元　累计消费：800.00 元", browser.Html);
            // 100.01 is above the balance; a negative amount is refused, and neither writes a row.
            Assert.Contains("余额不足", browser.Post(Fields("txtCounts", "100.01", "imgPay.x", "5", "imgPay.y", "5")));
            Assert.Contains("提现金额须大于0", browser.Post(Fields("txtCounts", "-10", "imgPay.x", "5", "imgPay.y", "5")));
            Assert.Equal(0, Db.Scalar("select count(1) from ReturnFromBonus where UserID=@p0", uid));

            Assert.Contains("申请成功", browser.Post(Fields("txtCounts", "50", "imgPay.x", "5", "imgPay.y", "5")));
            // A bonus withdrawal is written with Status 1.
            Assert.Equal(new object[] { 50m, 1 }, Db.Rows("select ReturnMoney, Status from ReturnFromBonus where UserID=@p0", uid).Rows[0].ItemArray);
            // 100 − 50 × 1.2 = 40 left, and TotalOut grows by the 50 asked for.
            Assert.Equal(new object[] { 40m, 50m }, Db.Rows("select Rebated, TotalOut from RebatesByBonus where UserID=@p0", uid).Rows[0].ItemArray);
            // 1.2 times the amount leaves the balance: 40 of a balance of 40 is too much
            browser.Get("UserCenter/OutRebates.aspx");
            // 40 × 1.2 = 48, more than 40, so the balance is unchanged.
            Assert.Contains("余额不足", browser.Post(Fields("txtCounts", "40", "imgPay.x", "5", "imgPay.y", "5")));
            Assert.Equal(40m, Db.Scalar("select Rebated from RebatesByBonus where UserID=@p0", uid));
        }

        [Fact]
        public void S24_WithdrawsReferralCommission()
        {
            var browser = NewMemberLoggedIn(out int uid);
            // 80 earned, 20 taken out, 60 left.
            Db.Scalar("insert into RebatesBySpread (UserID, sType, TotalRebates, TotalOut, Rebated) values (@p0, 1, 80, 20, 60)", uid);
            browser.Get("UserCenter/OutSpread.aspx");
            Assert.Contains("推广提成总额：80.00 元　可提现：60.00 元", browser.Html);
            Assert.Contains("提现金额须大于0", browser.Post(Fields("txtCounts", "-10", "imgPay.x", "5", "imgPay.y", "5")));
            Assert.Equal(0, Db.Scalar("select count(1) from ReturnFromSpread where UserID=@p0 and sType=1", uid));
            Assert.Contains("申请成功", browser.Post(Fields("txtCounts", "25", "imgPay.x", "5", "imgPay.y", "5")));
            // A referral withdrawal is written with Status 0 and sType 1.
            Assert.Equal(new object[] { 25m, 0, 1 }, Db.Rows("select ReturnMoney, Status, sType from ReturnFromSpread where UserID=@p0 and sType=1", uid).Rows[0].ItemArray);
            // 60 − 25 = 35 left and 20 + 25 = 45 out: the full amount with no extra charge.
            Assert.Equal(new object[] { 35m, 45m }, Db.Rows("select Rebated, TotalOut from RebatesBySpread where UserID=@p0 and sType=1", uid).Rows[0].ItemArray);
            Assert.Contains("可提现：35.00 元", browser.Get("UserCenter/OutSpread.aspx"));
        }

        [Fact]
        public void S25_ListsReferredMembersAndOneMembersRecords()
        {
            var browser = StorefrontTests.LogIn("member1", "123456");
            string list = browser.Get("UserCenter/SpreadRecord.aspx");
            // Links are HTML-encoded __doPostBack calls; captures the control name of member3001's
            // link.
            string target = Regex.Match(list, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">member3001<").Groups[1].Value;
            Assert.Contains("<td>300001</td>", list);

            string records = browser.PostBack(target, "");
            // member3001's records: 300.00 with 30.00, and 120.00 with 12.00.
            Assert.Contains("<td>300.00</td><td>30.00</td>", records);
            Assert.Contains("<td>120.00</td><td>12.00</td>", records);
            Assert.DoesNotContain("<td>300001</td>", records);
            // LinkButton1 goes back to the referred members list.
            Assert.Contains("<td>300001</td>", browser.PostBack("LinkButton1", ""));
        }

        [Fact]
        public void S26_RecordsAPurchaseAtAPartnerShop()
        {
            var browser = NewMemberLoggedIn(out int uid);
            browser.Get("UserCenter/OtherShop.aspx");
            // An active partner shop is offered and a stopped one is not.
            Assert.Contains("<option value=\"3001\">合作商城甲</option>", browser.Html);
            Assert.DoesNotContain("已停用商城", browser.Html);
            // Shop 0 or an empty amount gets the same refusal.
            Assert.Contains("请选择商城并输入正确的消费金额", browser.Post(Fields("DropDownShop", "0", "txtMoney", "88.50", "imgUpdateRecord.x", "5", "imgUpdateRecord.y", "5")));
            Assert.Contains("请选择商城并输入正确的消费金额", browser.Post(Fields("DropDownShop", "3001", "txtMoney", "", "imgUpdateRecord.x", "5", "imgUpdateRecord.y", "5")));
            Assert.Contains("提交成功", browser.Post(Fields("DropDownShop", "3001", "txtMoney", "88.50", "imgUpdateRecord.x", "5", "imgUpdateRecord.y", "5")));
            // The record keeps the shop's name next to the amount.
            Assert.Equal(new object[] { "合作商城甲", 88.5m }, Db.Rows("select b_SName, bMoney from OtherShopBuyRecord where UserID=@p0", uid).Rows[0].ItemArray);
        }

        [Fact]
        public void S27_MessagesUnreadFirstThenRead()
        {
            var browser = StorefrontTests.LogIn("member1", "123456");
            string unread = browser.Get("UserCenter/MyMessage.aspx");
            // One unread and one read message; only the unread one is listed first.
            Assert.Contains("未读</a>(1)", unread);
            Assert.Contains("已读</a>(1)", unread);
            Assert.Contains("<td>欢迎加入</td>", unread);
            Assert.DoesNotContain("<td>订单已发货</td>", unread);

            // lBtnRead switches the list to read messages.
            string read = browser.PostBack("lBtnRead", "");
            Assert.Contains("<td>订单已发货</td>", read);
            Assert.DoesNotContain("<td>欢迎加入</td>", read);
        }
    }
}
