using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The storefront's cart, checkout and payment (S8-S13): a new member with a default address buys seeded
    /// products; the tests play the 99bill gateway with the key saved in PayMethod KQ.
    /// </summary>
    public class StorefrontOrderTests
    {
        private const string Site = StorefrontTests.Site;

        [Fact]
        public void S8_CartAddsTwoProductsChangesAQuantityAndRemovesALine()
        {
            var browser = StorefrontTests.LogIn(NewBuyer().Item2, "123456");
            Assert.Contains("添加成功", Ajax(browser, "1.2.6", "1001,1699.00,1,黑色"));
            Ajax(browser, "1.2.6", "1006,29.00,2,");
            string mini = Ajax(browser, "1.2.7", "");
            Assert.Contains("购物车中共有 <i>2</i> 种商品", mini);
            Assert.Contains("￥29.00 * 2", mini);
            string[] lines = new[] { "1001", "1006" }.Select(p => Regex.Match(mini, "/product/" + p + "\\.aspx.*?DeleteCart\\((\\d+)\\)").Groups[1].Value).ToArray();

            Assert.Contains("商品总价：<b>1786.00</b>", Ajax(browser, "1.3.1", lines[1]));
            Assert.Contains("商品总价：<b>1844.00</b>", Ajax(browser, "1.4.0", "5r" + lines[1]));
            Assert.Contains("商品总价：<b>1815.00</b>", Ajax(browser, "1.2.9", lines[1]));
            string cart = browser.Get("shoppingCart.aspx");
            Assert.Contains("星辰 S1 智能手机", cart);
            Assert.Contains("id=\"cartTotal" + lines[1] + "\">116.00<br />", cart);
            Assert.Contains("<a href=\"orderAdd.aspx?total=", cart);
            Assert.Contains("商品总价：<b>1815.00</b>", Ajax(browser, "1.3.3", ""));

            Assert.Equal("1", Ajax(browser, "1.3.2", lines[0]));
            Assert.Contains("商品总价：<b>116.00</b>", Ajax(browser, "1.3.3", ""));
            Assert.DoesNotContain("星辰 S1 智能手机", browser.Get("shoppingCart.aspx"));
            Assert.Contains("购物车中共有 <i>1</i> 种商品", Ajax(browser, "1.2.7", ""));

            // another member's browser cannot change or delete this cart's line; a quantity below one is refused
            var other = StorefrontTests.LogIn(NewBuyer().Item2, "123456");
            Ajax(other, "1.4.0", "9r" + lines[1]);
            Ajax(other, "1.3.2", lines[1]);
            Assert.Contains("商品总价：<b>116.00</b>", Ajax(browser, "1.3.3", ""));
            Ajax(browser, "1.4.0", "-3r" + lines[1]);
            Ajax(browser, "1.2.6", "1006,29.00,-3,");
            Assert.Contains("商品总价：<b>116.00</b>", Ajax(browser, "1.3.3", ""));
            // the cart takes the product's own price, whatever price the request names
            Ajax(browser, "1.2.6", "1001,1.00,1,");
            Assert.Contains("￥1699.00 * 1", Ajax(browser, "1.2.7", ""));
            // a line whose product has since been deleted still shows, with its delete button
            Db.Scalar("update SYS_ShoppingCart set SC_ProID=987654 where SC_ID=@p0", int.Parse(lines[1]));
            Assert.Contains("ShopDeleteCart(" + lines[1] + ")", browser.Get("shoppingCart.aspx"));
            Assert.Contains("DeleteCart(" + lines[1] + ")", Ajax(browser, "1.2.7", ""));
        }

        [Fact]
        public void S8_CartSendsAVisitorWhoHasNotLoggedInToTheLoginPage()
        {
            var visitor = new Browser(Site);
            Assert.Contains("请先登录", Ajax(visitor, "1.2.6", "1006,29.00,1,"));
            string login = Regex.Match(visitor.Get("shoppingCart.aspx"), "location.href='/([^']+)'").Groups[1].Value;
            Assert.StartsWith("UserCenter/Login.aspx?returl=", login);
            Assert.Contains("ibnLogin", visitor.Get(login));
        }

        [Fact]
        public void S9_ChecksOutWithTheDefaultAddressAndKeepsTheTypedTelephoneAndMobile()
        {
            var order = Checkout("2");
            var row = Db.Rows("select * from SYS_Order where O_ID=@p0", order.Item3).Rows[0];
            Assert.Equal(new object[] { "会员", "330106", "057188001234", "13900001234", 725m, 696m, 0, 2 },
                new[] { row["O_UserName"], row["O_AreaCode"], row["O_UserTel"], row["O_UserMobile"], row["O_Total"], row["O_UpdateTotal"], row["O_Status"], row["O_BuyType"] });
            var line = Db.Rows("select * from SYS_OrderDetails where O_ID=@p0", order.Item3).Rows[0];
            Assert.Equal(new object[] { 1006, 25, 725m }, new[] { line["OD_CommID"], line["OD_Count"], line["OD_Total"] });
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(1) from SYS_ShoppingCart where UserID=@p0", order.Item1)));
            Assert.Contains("订 单 号：" + order.Item3, order.Item4);
            Assert.Contains("应付金额：<b>696.00</b>", order.Item4);
            Assert.Contains("href=\"/PaymentKQpay/default.aspx?orderID=" + order.Item3 + "&", order.Item4);

            // a unit price and a total named in the requests change neither the order's total nor its amount to pay
            var cheap = Db.Rows("select O_Total, O_UpdateTotal from SYS_Order where O_ID=@p0", Checkout("1", "1.00").Item3).Rows[0];
            Assert.Equal(new object[] { 725m, 725m }, cheap.ItemArray);
            Assert.DoesNotContain("<b>9</b>", Ajax(new Browser(Site), "1.3.5", "1r<b>9</b>"));
            // a product deleted since: its order still shows on the confirmation page, its cart line at checkout
            Db.Scalar("update SYS_OrderDetails set OD_CommID=987654 where O_ID=@p0", order.Item3);
            Func<string, string> des = VELTALIX.Shop.DBUtility.DESEncrypt.Encrypt;
            Assert.Contains("订 单 号：" + order.Item3, new Browser(Site).Get("orderShowEndPage.aspx?otderID=" + des(order.Item3) + "&usertype=" + des("1") + "&butType=" + des("2")));
            var buyer = NewBuyer();
            var stale = StorefrontTests.LogIn(buyer.Item2, "123456");
            string add = Ajax(stale, "1.3.8", "1006,29.00,1,");
            Db.Scalar("update SYS_ShoppingCart set SC_ProID=987654 where UserID=@p0", buyer.Item1);
            Assert.Contains("<td><strong>29.00</strong></td>", stale.Get(add.Substring(1)));
        }

        [Fact]
        public void S10_AlipayPayLinkBuildsTheGatewayFormForTheOrder()
        {
            var order = Checkout("1");
            string form = new Browser(Site).Get(PayLink(order.Item4, "/PaymentAlipay/AliPay.aspx?aliorderID=" + order.Item3 + "&"));
            var f = Browser.Inputs(form);
            Assert.Equal(new[] { order.Item3, "725.00", "http://127.0.0.1:8081/PaymentAlipay/Ali_notify_url.aspx" },
                new[] { f["out_trade_no"], f["total_fee"], f["notify_url"] });
            Assert.Contains("action=\"http://127.0.0.1:8081/PaymentAlipay/Ali_notify_url.aspx\"", form);
        }

        [Fact]
        public void S11_AlipayNotificationAnswersFailAndLeavesTheOrderUnpaid()
        {
            int buyer = NewBuyer().Item1;
            string oid = "T" + Guid.NewGuid().ToString("N").Substring(0, 16);
            Db.Scalar("insert into SYS_Order (O_ID, O_UserName, O_Total, O_UpdateTotal, O_Status, O_BuyType, O_UserID) values (@p0, '会员', 58, 58, 0, 1, @p1)", oid, buyer);
            var gateway = new HttpClient();
            Assert.Equal("fail", gateway.GetStringAsync(Site + "PaymentAlipay/Ali_notify_url.aspx?out_trade_no=" + oid
                + "&total_fee=58.00&trade_status=TRADE_SUCCESS&notify_id=n1&sign=s1").Result.Trim());
            Assert.Equal("无通知参数", gateway.GetStringAsync(Site + "PaymentAlipay/Ali_notify_url.aspx").Result.Trim());
            Assert.Equal(0, Db.Scalar("select O_Status from SYS_Order where O_ID=@p0", oid));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(1) from RebatesByBonus where UserID=@p0", buyer)));
        }

        [Fact]
        public void S12_KqBankChoiceGivesTheSendFormSignedWithTheKeyAndTheAmountInFen()
        {
            var order = Checkout("2");
            string link = PayLink(order.Item4, "/PaymentKQpay/default.aspx?orderID=" + order.Item3 + "&");
            // the confirmation page ends the session, and a client without a User-Agent is known by its session only
            var browser = StorefrontTests.LogIn(order.Item2, "123456");
            browser.Get(link);
            string send = browser.Post(AgentPortalTests.Fields("rblBnakList", "ICBC", "imgBtnSubmit.x", "5", "imgBtnSubmit.y", "5"));
            var kq = Db.Rows("select ServerURL, ReturnURL from PayMethod where SysName='KQ'").Rows[0];
            Assert.Contains("action=\"" + kq["ServerURL"] + "\"", send);
            var f = Browser.Inputs(send);
            Assert.Equal(new[] { order.Item3, "69600", order.Item2, "ICBC", (string)kq["ReturnURL"] },
                new[] { f["orderId"], f["orderAmount"], f["payerName"], f["bankId"], f["bgUrl"] });
            // the send form lists its fields in the order 99bill chains them for the signature
            var chain = Regex.Matches(send.Substring(send.IndexOf("id=\"kqPay\"")), "name=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Where(n => n != "signMsg");
            Assert.Equal(Sign(chain.Select(n => Tuple.Create(n, f[n]))).ToUpperInvariant(), f["signMsg"]);
        }

        [Fact]
        public void S13_KqResultSignedWithTheKeyMarksTheOrderAndCreditsTheBonusAndABadSignatureChangesNothing()
        {
            var order = Checkout("2");
            Func<int> bonusRows = () => Convert.ToInt32(Db.Scalar("select count(1) from RebatesByBonus where UserID=@p0", order.Item1));
            Assert.Contains("msg=错误", KqResult(order.Item3, false));
            Assert.Equal(0, Db.Scalar("select O_Status from SYS_Order where O_ID=@p0", order.Item3));
            Assert.Equal(0, bonusRows());
            Assert.Contains("<result>0</result>", KqResult(order.Item3, true, "100"));
            Assert.Equal(0, Db.Scalar("select O_Status from SYS_Order where O_ID=@p0", order.Item3));
            Assert.Equal(0, bonusRows());

            string answer = KqResult(order.Item3, true);
            Assert.Contains("<result>1</result>", answer);
            Assert.Contains("msg=支付成功", answer);
            Assert.Equal(6, Db.Scalar("select O_Status from SYS_Order where O_ID=@p0", order.Item3));
            var bonus = Db.Rows("select TotalSpend, Stars from RebatesByBonus where UserID=@p0", order.Item1).Rows[0];
            Assert.Equal(new object[] { 696m, 10 }, new[] { bonus["TotalSpend"], bonus["Stars"] });
            // the gateway sends its result again: the order is credited once
            KqResult(order.Item3, true);
            Assert.Equal(696m, Db.Scalar("select TotalSpend from RebatesByBonus where UserID=@p0", order.Item1));
        }

        /// <summary>A new member (password 123456) with a default delivery address; returns its UID and account.</summary>
        private static Tuple<int, string> NewBuyer()
        {
            string account = StorefrontTests.NewMember();
            int uid = Convert.ToInt32(Db.Scalar("select UID from Members where Account=@p0", account));
            Db.Scalar("insert into DeliveryUserAddress (UserID, UserName, AreaCode, AreaCodeInfo, Phone, Mobile, `Default`) values (@p0, '会员', '330106', '西湖区示例路2号', '05718000002', '13800002002', 1)", uid);
            return Tuple.Create(uid, account);
        }

        /// <summary>
        /// A new member buys 25 of product 1006 (29.00) at once, types a telephone and a mobile into the default address,
        /// chooses the payment (1 Alipay, 2 99bill with 4% off) and places the order; returns UID, account, order number
        /// and the confirmation page. A price given is sent as the unit price and as the total in place of the page's.
        /// </summary>
        private static Tuple<int, string, string, string> Checkout(string buyType, string price = null)
        {
            var buyer = NewBuyer();
            var browser = StorefrontTests.LogIn(buyer.Item2, "123456");
            var f = Browser.Inputs(browser.Get(Ajax(browser, "1.3.8", "1006," + (price ?? "29.00") + ",25,").Substring(1)));
            Ajax(browser, "1.3.5", buyType + "r" + (price ?? f["txtEndPrice"]));
            string url = Ajax(browser, "1.3.6", string.Join("-", f["txtdUserName"], "057188001234", "13900001234", f["txtdDropDownListCityState"],
                f["txtdAddress"], buyType, "发票", "备注", buyType));
            string page = browser.Get(url.Substring(1));
            return Tuple.Create(buyer.Item1, buyer.Item2, Regex.Match(page, "订 单 号：(\\d+)").Groups[1].Value, page);
        }

        /// <summary>Calls the storefront's Ajax endpoint as shop.js does.</summary>
        private static string Ajax(Browser browser, string funcNo, string oID)
        {
            return browser.Get("UserControls/GetInnerData.aspx?FuncNo=" + funcNo + "&oID=" + Uri.EscapeDataString(oID));
        }

        /// <summary>The pay link of the confirmation page, which starts as given.</summary>
        private static string PayLink(string page, string start)
        {
            string link = Regex.Match(page, "href=\"(" + Regex.Escape(start) + "[^\"]+)\"").Groups[1].Value;
            Assert.NotEmpty(link);
            return link.Substring(1);
        }

        /// <summary>
        /// 99bill's result for an order of 696.00, paid in full or with the fen given, signed with PayMethod KQ's key or not;
        /// returns the page's answer.
        /// </summary>
        private static string KqResult(string orderId, bool signed, string paid = "69600")
        {
            var fields = ("merchantAcctId=1001000000001&version=v2.0&language=1&signType=1&payType=10&bankId=ICBC&orderId=" + orderId
                + "&orderTime=20240101120000&orderAmount=69600&dealId=D1&bankDealId=B1&dealTime=20240101120100&payAmount=" + paid + "&fee=0&ext1=&ext2=&payResult=10&errCode=")
                .Split('&').Select(p => Tuple.Create(p.Split('=')[0], p.Split('=')[1])).ToList();
            var form = fields.ToDictionary(p => p.Item1, p => p.Item2);
            form["signMsg"] = signed ? Sign(fields) : new string('0', 32);
            return new HttpClient().PostAsync(Site + "PaymentKQpay/_receive_url___.aspx", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The 99bill signature: MD5 of name=value pairs (empty values left out) and PayMethod KQ's key, joined with &amp;.</summary>
        private static string Sign(IEnumerable<Tuple<string, string>> fields)
        {
            string key = (string)Db.Scalar("select CertKey from PayMethod where SysName='KQ'");
            return AgentPortalTests.Md5(string.Join("&", fields.Where(f => f.Item2 != "").Select(f => f.Item1 + "=" + f.Item2)) + "&key=" + key);
        }
    }
}
