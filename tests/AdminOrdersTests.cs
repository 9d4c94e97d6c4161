/*
 * Drives the back-office order, dividend, withdrawal, rebate and regional commission pages end to
 * end. Each test inserts its own rows with SQL, logs in as the admin, posts form fields or
 * postback targets to the ASP.NET pages, and then checks both the returned HTML and the database.
 * RowLink pulls a postback target out of a results grid so a test can click the link in the row it
 * created, and Exported parses the downloaded .xls to find that row again. Withdrawal holds the
 * flow the three withdrawal tests share. NewOrder, NewAgent and NewMember create uniquely named
 * rows that the assertions search for; NewOrder and NewAgent are internal, so other classes in the
 * assembly can reach them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The back office's orders, daily dividends, withdrawals, promotion rebates and regional commission (J17-J24),
    /// driven over HTTP as the seeded admin on rows each test makes itself.
    /// </summary>
    public class AdminOrdersTests
    {
        [Fact]
        public void J17_SearchesShopOrdersShowsLinesAndShipsOnlyPaidOrders()
        {
            // Status 1 makes this order shippable while the other has status 0; both are shop
            // orders (type 0) with no agent.
            var paid = NewOrder(0, 1, 0);
            var unpaid = NewOrder(0, 0, 0);
            // Both calendar bounds are today, matching rows inserted just now, so the search is
            // narrowed to the paid order's O_ID alone.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("Orders/OrderList.aspx");
            string found = browser.Post(AgentPortalTests.Fields("txOrder", paid.Item2, "calStart", today, "calStop", today, "btnSearch", "查询"));
            Assert.DoesNotContain(unpaid.Item2, found);
            // RowLink finds the lnkShowOrder postback in the paid order's row; the detail view
            // must list the product named after that O_ID.
            Assert.Contains("商品" + paid.Item2, browser.PostBack(RowLink(found, paid.Item2, "lnkShowOrder"), ""));

            // The same ship form is posted three times: for the unpaid order, by a visitor who is
            // not logged in, and by the admin.
            var ship = AgentPortalTests.Fields("TextBox1", "顺丰速运", "TextBox2", "SF1234567890", "btnSave", "发货");
            browser.Get("Orders/Edit.aspx?oid=" + unpaid.Item1);
            // Shipping an unpaid order is refused with a message, and its status stays 0.
            Assert.Contains("买家未付款", browser.Post(ship));
            Assert.Equal(0, Db.Scalar("select O_Status from SYS_Order where O_CommID=@p0", unpaid.Item1));
            var visitor = new Browser("http://127.0.0.1:8082/");
            visitor.Get("Orders/Edit.aspx?oid=" + paid.Item1);
            // Without a login the post changes nothing: the paid order's status stays 1.
            visitor.Post(ship);
            Assert.Equal(1, Db.Scalar("select O_Status from SYS_Order where O_CommID=@p0", paid.Item1));
            browser.Get("Orders/Edit.aspx?oid=" + paid.Item1);
            Assert.Contains("处理成功", browser.Post(ship));
            var row = Db.Rows("select O_Status, O_ExpressCompanyCN, O_ExpressNumber from SYS_Order where O_CommID=@p0", paid.Item1).Rows[0];
            // After the admin ships, status moves from 1 to 4, and the courier name and tracking
            // number are stored as typed.
            Assert.Equal(new object[] { 4, "顺丰速运", "SF1234567890" }, row.ItemArray);
        }

        [Fact]
        public void J18_SettlesPaidAgentOrderOnceCreditingTheReferrer()
        {
            // The referrer is a top-level agent; the second agent sits under it and is also
            // referred by it, so settlement has someone to credit.
            var referrer = NewAgent(1, 0);
            var agent = NewAgent(2, referrer.Item1, referrer.Item1);
            // An agent order (type 1) in status 4; NewOrder writes the agent's id into CommFlag.
            var order = NewOrder(1, 4, agent.Item1);
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            string list = browser.Get("Orders/AgentOrderList.aspx");
            Assert.Contains(agent.Item2, list);
            Assert.Contains("商品" + order.Item2, browser.PostBack(RowLink(list, order.Item2, "lnkShowOrder"), ""));
            // A fresh browser without a login must not see the agent in the list.
            Assert.DoesNotContain(agent.Item2, new Browser("http://127.0.0.1:8082/").Get("Orders/AgentOrderList.aspx"));
            // A back-office user holding only the named browse permission may open the page but is
            // refused when it presses settle.
            var clerk = AdminContentTests.LogInWith("代理商订单浏览");
            clerk.Get("Orders/AgentOrderOp.aspx?oid=" + order.Item1);
            Assert.Contains("权限不足", clerk.Post(AgentPortalTests.Fields("btnSave", "结算")));

            browser.Get("Orders/AgentOrderOp.aspx?oid=" + order.Item1);
            Assert.Contains(order.Item2, browser.Html);
            browser.Post(AgentPortalTests.Fields("btnSave", "结算"));
            // Settling moves the order from status 4 to 6 and credits the referrer 10.00 on this
            // 100.00 order in RebatesBySpread with sType 0.
            Assert.Equal(6, Db.Scalar("select O_Status from SYS_Order where O_CommID=@p0", order.Item1));
            Assert.Equal(10m, Db.Scalar("select Rebated from RebatesBySpread where UserID=@p0 and sType=0", referrer.Item1));
            // A second settle is refused, and the rebates S_Record holds for the agent still sum
            // to 10, so nothing was credited twice.
            Assert.Contains("请勿重复处理订单", browser.Post(AgentPortalTests.Fields("btnSave", "结算")));
            Assert.Equal(10m, Db.Scalar("select sum(sRebates) from S_Record where sSendID=@p0 and sType=0", agent.Item1));
        }

        [Fact]
        public void J19_SettlesADayOnceAndListsItsMembers()
        {
            var member = NewMember();
            // Gives the member a RebatesByBonus row with 5 stars, so the day's dividend has
            // someone to pay.
            Db.Scalar("insert into RebatesByBonus (UserID, Stars, TotalStars, Rebated, TotalSpend, TotalOut) values (@p0, 5, 5, 0, 500, 0)", member.Item1);
            const string day = "2023-03-15";
            // Inserts an unsettled dividend (Staus 0) of 50 for a fixed day and reads back its ID
            // through SCOPE_IDENTITY.
            int id = Convert.ToInt32(Db.Scalar("insert into DailyDividend (Bonus, AddTime, Staus) values (50, @p0, 0); select SCOPE_IDENTITY()", day));
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("ReturnBonusOrders/List.aspx");
            // The search result must render the settle(id, 'day') call that the list uses to start
            // settlement.
            Assert.Contains("settle(" + id + ", '" + day + "')", browser.Post(AgentPortalTests.Fields("calCreatDate", day, "btnSearch", "查询")));

            string settle = "ReturnBonusOrders/AjaxDaily.aspx?ID=" + id + "&Date=" + day + "&AdjustmentBonus=40";
            // The first call answers 1 and repeating the same URL answers -1, so a day is settled
            // only once.
            Assert.Equal("1", browser.Get(settle).Trim());
            Assert.Equal("-1", browser.Get(settle).Trim());
            var row = Db.Rows("select AdjustmentBonus, Staus, OperBy from DailyDividend where ID=@p0", id).Rows[0];
            // The adjusted amount 40 is stored, Staus reads back as true, and OperBy records the
            // admin.
            Assert.Equal(new object[] { 40m, true, "admin" }, row.ItemArray);
            Assert.Contains(member.Item2, browser.Get("ReturnBonusOrders/DailyDividendsByDay.aspx?date=" + day));
        }

        [Fact]
        public void J20_ProcessesAndExportsDailyRebateWithdrawals()
        {
            var member = NewMember();
            // A bonus withdrawal row has no sType column, hence null; the member's displayed name
            // is its account.
            Withdrawal("ReturnFromBonus", "BonusOrders.aspx", member.Item1, null, member.Item2, "2023-04-01");

            // a request made in the member centre is exported under 未处理
            string account = StorefrontTests.NewMember();
            // Gives the new member 100 in Rebated, so the 50 requested below fits.
            Db.Scalar("insert into RebatesByBonus (UserID, Stars, TotalStars, Rebated, TotalSpend, TotalOut) select UID, 0, 0, 100, 800, 0 from Members where Account=@p0", account);
            var shop = StorefrontTests.LogIn(account, "123456");
            shop.Get("UserCenter/OutRebates.aspx");
            // imgPay.x and imgPay.y are the coordinates an image button submits; with them the
            // page treats the post as a click on imgPay.
            Assert.Contains("申请成功", shop.Post(AgentPortalTests.Fields("txtCounts", "50", "imgPay.x", "5", "imgPay.y", "5")));
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("ReturnOrders/BonusOrders.aspx");
            // Exports today's requests in status 1 and picks the row whose column 1 holds the
            // account; the amount and status text sit in columns 2 and 3.
            IRow row = Exported(browser, DateTime.Now.ToString("yyyy-MM-dd"), "1", 1, account);
            Assert.Equal(new[] { "50.00", "未处理" }, new[] { 2, 3 }.Select(c => row.GetCell(c).StringCellValue));
        }

        [Fact]
        public void J21_ProcessesAndExportsCommissionWithdrawals()
        {
            var agent = NewAgent(1, 0);
            // The agent's name is also typed into the account search box, so the search filters by
            // account as well as by day.
            Withdrawal("ReturnCommission", "ReturnCommissionOrders.aspx", agent.Item1, 0, agent.Item2, "2023-04-02", agent.Item2);
        }

        /// <summary>An agent's request: the export names the agent, not the member of the same id.</summary>
        [Fact]
        public void J22_ProcessesAndExportsPromotionWithdrawalsNamingTheAgent()
        {
            var agent = NewAgent(1, 0);
            // The account argument is left at its empty default, so only the day filters this
            // search.
            Withdrawal("ReturnFromSpread", "SpreadOrders.aspx", agent.Item1, 0, agent.Item2, "2023-04-03");
        }

        [Fact]
        public void J23_SearchesPromotionRebatesByDateAndDeletesOne()
        {
            // A level-2 sender and a level-1 receiver, each of which must appear by name in the
            // search result.
            var sender = NewAgent(2, 0);
            var receiver = NewAgent(1, 0);
            // One promotion record of 100 with a rebate of 10 at 10:00 on the searched day; the
            // receiver id is passed as text.
            int id = Convert.ToInt32(Db.Scalar("insert into S_Record (sSendID, sReciveID, sType, sMoney, sRebates, sDate) values (@p0, @p1, 0, 100, 10, '2023-05-01 10:00:00'); "
                + "select SCOPE_IDENTITY()", sender.Item1, receiver.Item1.ToString()));
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("ReturnOrders/Spreads.aspx");
            string found = browser.Post(AgentPortalTests.Fields("calstartDate", "2023-05-01", "calstopDate", "2023-05-01", "btnSearch", "查询"));
            Assert.Contains(sender.Item2, found);
            Assert.Contains(receiver.Item2, found);
            // Takes the name of the chkSelected checkbox that is followed, past tags and
            // whitespace, by this record's ID, so only that row is ticked for deletion.
            string box = Regex.Match(found, "name=\"([^\"]+chkSelected)\"[^>]*>(?:</[^>]+>|<[^>]+>|\\s)*" + id + "<").Groups[1].Value;
            Assert.Contains("删除成功", browser.Post(AgentPortalTests.Fields(box, "on", "btnDelete", "删除所选")));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from S_Record where ID=@p0", id)));
        }

        [Fact]
        public void J24_WalksProvinceCityDistrictCommissionWithEachAgentsName()
        {
            // Three codes above the current maximum keep the new province, city and district clear
            // of existing areas; a maximum of 820000 gives 820001, 820002 and 820003.
            int province = Convert.ToInt32(Db.Scalar("select max(Code) from Area")) + 1, city = province + 1, district = province + 2;
            // ParentID chains the areas: the province under 0, the city under the province, the
            // district under the city.
            Db.Scalar("insert into Area (Code, AreaName, ParentID) values (@p0, @p1, 0), (@p2, @p3, @p0), (@p4, @p5, @p2)",
                province, "省" + province, city, "市" + city, district, "区" + district);
            // Agents of levels 1 to 3, each under the one before through ToAgent and all in the
            // new area, so each drill-down page should show its own level's agent.
            var provinceAgent = NewAgent(1, 0, 0, province, city, district);
            var cityAgent = NewAgent(2, provinceAgent.Item1, 0, province, city, district);
            var districtAgent = NewAgent(3, cityAgent.Item1, 0, province, city, district);
            foreach (var total in new[] { Tuple.Create("ProvinceTotal", "ProvinceCode", province), Tuple.Create("CityTotal", "CityCode", city), Tuple.Create("DistrictTotal", "DistrictCode", district) })
            {
                // Table and code column names are spliced into the SQL; each level's total is 300
                // sold with 9 commission on the same day.
                Db.Scalar("insert into " + total.Item1 + " (" + total.Item2 + ", SaleMoney, Commission, sDate) values (@p0, 300, 9, '2023-06-01')", total.Item3);
            }
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("ReturnOrders/ProvinceTotal.aspx");
            string provinces = browser.Post(AgentPortalTests.Fields("calstartDate", "2023-06-01", "calstopDate", "2023-06-01", "btnSearch", "查询"));
            Assert.Contains("省" + province, provinces);
            Assert.Contains(provinceAgent.Item2, provinces);
            // The province row must link down to its cities by pc, and the city page is then
            // opened with that code.
            Assert.Contains("CityTotals.aspx?pc=" + province, provinces);
            string cities = browser.Get("ReturnOrders/CityTotals.aspx?pc=" + province);
            Assert.Contains("市" + city, cities);
            Assert.Contains(cityAgent.Item2, cities);
            string districts = browser.Get("ReturnOrders/DistrictTotals.aspx?cc=" + city);
            Assert.Contains("区" + district, districts);
            Assert.Contains(districtAgent.Item2, districts);
        }

        /// <summary>J20-J22: a request of one day is found by that day (and the account searched), processed, and exported with its status and who processed it.</summary>
        private static void Withdrawal(string table, string page, int user, int? sType, string name, string day, string account = "")
        {
            // Builds the insert with or without an sType column; @p2 is always passed as sType ??
            // 0 but is only read when the column is present. The request is 88 in status 0 at
            // 10:00 on the given day.
            int id = Convert.ToInt32(Db.Scalar("insert into " + table + " (UserID, ReturnMoney, Status, CreatDate" + (sType == null ? "" : ", sType")
                + ") values (@p0, 88, 0, @p1" + (sType == null ? "" : ", @p2") + "); select SCOPE_IDENTITY()", user, day + " 10:00:00", sType ?? 0));
            var browser = AdminBackOfficeTests.LogIn("admin", "admin");
            browser.Get("ReturnOrders/" + page);
            string found = browser.Post(AgentPortalTests.Fields("txAccount", account, "calCreatDate", day, "btnSearch", "查询"));
            Assert.Contains(name, found);
            // The lnkUpdate link in the row showing the request's ID processes it, after which the
            // table's status reads 2.
            Assert.Contains("该订单处理成功", browser.PostBack(RowLink(found, id.ToString(), "lnkUpdate"), ""));
            Assert.Equal(2, Db.Scalar("select Status from " + table + " where ID=@p0", id));

            // Exports the day's requests in status 2 and finds the one whose first column is this
            // ID; columns 1, 2, 3 and 6 hold the name, amount, status text and operator.
            IRow row = Exported(browser, day, "2", 0, id.ToString());
            Assert.Equal(new[] { name, "88.00", "已处理", "admin" }, new[] { 1, 2, 3, 6 }.Select(c => row.GetCell(c).StringCellValue));
        }

        /// <summary>Exports the requests of the day in the status chosen; returns the one row whose cell in the column holds the value.</summary>
        private static IRow Exported(Browser browser, string day, string status, int column, string value)
        {
            // The export fields are posted on the page the browser last loaded, so the caller must
            // already be on the withdrawal list.
            browser.Post(AgentPortalTests.Fields("Calendar1", day, "DropDownList1", status, "Button1", "导出Excel"));
            // The response body is read as an .xls workbook through NPOI's HSSF reader, and only
            // the first sheet is used.
            ISheet sheet = new HSSFWorkbook(new MemoryStream(browser.Body)).GetSheetAt(0);
            Assert.Equal("编号", sheet.GetRow(0).GetCell(0).StringCellValue);
            // LastRowNum is the zero-based index of the last row, so the range 1..LastRowNum
            // covers every data row under the header; Single fails the test when no row, or more
            // than one row, holds the value.
            return Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Single(r => r.GetCell(column).StringCellValue == value);
        }

        /// <summary>The postback target of the named link in the row that shows the text.</summary>
        private static string RowLink(string html, string text, string link)
        {
            // Decodes entities first so the text matches as displayed, then takes the first
            // __doPostBack target ending in the link name after that text. Singleline lets .*?
            // cross line breaks, and the lazy match stops at the nearest such link; an empty
            // string comes back when nothing matches.
            return Regex.Match(WebUtility.HtmlDecode(html), ">" + text + "<.*?__doPostBack\\('([^']+" + link + ")'", RegexOptions.Singleline).Groups[1].Value;
        }

        /// <summary>An order of 100.00 (type 0 shop, 1 agent) of member 1 with one line; returns O_CommID and O_ID.</summary>
        internal static Tuple<int, string> NewOrder(int type, int status, int agent)
        {
            // T plus 16 hex digits of a new GUID keeps each O_ID unique, so searches and row
            // lookups match only this order.
            string oid = "T" + Guid.NewGuid().ToString("N").Substring(0, 16);
            // A product priced 50, named 商品 plus the O_ID; the detail pages are checked for that
            // name.
            int product = Convert.ToInt32(Db.Scalar("insert into Products (Name, ShopPrice) values (@p0, 50); select SCOPE_IDENTITY()", "商品" + oid));
            // An order totalling 100 for user 1 with the given type and status; the agent argument
            // is stored in CommFlag.
            int id = Convert.ToInt32(Db.Scalar("insert into SYS_Order (O_ID, O_Type, O_UserName, O_UserMobile, O_UserAddress, O_Total, O_UpdateTotal, O_Status, "
                + "O_BuyType, O_UserID, CommFlag) values (@p0, @p1, '收货人', '13900000000', '示例路', 100, 16, @p2, 1, 1, @p3); select SCOPE_IDENTITY()", oid, type, status, agent));
            // Shop orders get a detail row that points to the product by id, and agent orders get
            // one that carries the product's name; either way 2 items at 50 make 100.
            Db.Scalar(type == 0 ? "insert into SYS_OrderDetails (O_ID, OD_CommID, OD_UserID, OD_Price, OD_Count, OD_Total) values (@p0, @p1, 1, 50, 2, 100)"
                : "insert into SYS_AgentOrderDetails (O_ID, OD_ProductName, OD_UserID, OD_Price, OD_Count, OD_Total) values (@p0, @p2, 1, 50, 2, 100)", oid, product, "商品" + oid);
            return Tuple.Create(id, oid);
        }

        /// <summary>An agent of the level under toAgent, referred by rmUser (an agent, or a salesman when rmType is 2); returns its ID and McName.</summary>
        internal static Tuple<int, string> NewAgent(int level, int toAgent, int rmUser = 0, int province = 110000, int city = 110100, int district = 110101, int rmType = 0)
        {
            // LoginName and McName both get this unique name, which the tests look for on the
            // pages.
            string name = "代理" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Arguments bind to @p0..@p7 in order, so RmUserID reads @p6 and RmType reads @p7; the
            // default area codes apply when none are given.
            int id = Convert.ToInt32(Db.Scalar("insert into Agent (LoginName, McName, Province, City, District, AgentLevel, ToAgent, IsEnable, RmType, RmUserID) "
                + "values (@p0, @p0, @p1, @p2, @p3, @p4, @p5, 1, @p7, @p6); select SCOPE_IDENTITY()", name, province, city, district, level, toAgent, rmUser, rmType));
            return Tuple.Create(id, name);
        }

        /// <summary>A member with the next UID; returns its UID and account.</summary>
        private static Tuple<int, string> NewMember()
        {
            string account = "m" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The new UID is max(UID)+1, computed inside the insert, and is then read back by the
            // unique account.
            Db.Scalar("insert into Members (UID, Account, Signed, State) select max(UID) + 1, @p0, @p0, 1 from Members", account);
            return Tuple.Create(Convert.ToInt32(Db.Scalar("select UID from Members where Account=@p0", account)), account);
        }
    }
}
