/*
 * Logs in to the back office by posting the login form from a fresh Browser, and clicks a list
 * row's delete link by lifting its postback target out of the page; the catalogue and content
 * tests reuse both helpers. The tests check the refused logins, logging out, and which links each
 * menu category lists.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The admin back office: logging in and out, and the role's menu.
    /// </summary>
    public class AdminBackOfficeTests
    {
        private const string Site = "http://127.0.0.1:8082/";

        internal static Browser LogIn(string account, string password)
        {
            // Each call gets a new Browser, so every login has a session of its own; Login.aspx is
            // fetched first because the post that follows carries no URL.
            var browser = new Browser(Site);
            browser.Get("Login.aspx");
            browser.Post(new Dictionary<string, string>
            {
                { "txUsername", account }, { "txPassword", password }, { "ImageButton1.x", "5" }, { "ImageButton1.y", "5" }
            });
            // The browser is returned whether or not the login worked; callers read its Html for
            // the outcome, as the first test does with the refusal messages.
            return browser;
        }

        /// <summary>
        /// Clicks the 删除 link of a generated list's row, as a browser does: the list's form goes to
        /// delete.aspx?id=, with the list as the Referer.
        /// </summary>
        internal static string ClickDelete(Browser browser, long id)
        {
            // Group 1 captures the postback target and group 2 the delete URL. The id must be
            // followed by &quot;, so id 5 matches delete.aspx?id=5 but not delete.aspx?id=55.
            var link = Regex.Match(browser.Html, "WebForm_DoPostback\\(&quot;([^&]+)&quot;,&quot;&quot;,&quot;(delete\\.aspx\\?id=" + id + ")&quot;", RegexOptions.IgnoreCase);
            Assert.True(link.Success);
            // The captured target goes in __EVENTTARGET and the post is sent to the captured
            // delete URL, which is what the page's own script would do.
            return browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", link.Groups[1].Value }, { "__EVENTARGUMENT", "" } }, link.Groups[2].Value);
        }

        [Fact]
        public void AdminLogsInAndOutAndEmptyFieldsOrAWrongPasswordAreRefused()
        {
            // An empty password and a wrong one each get a message on the login page itself.
            Assert.Contains("请正确输入用户名和密码", LogIn("admin", "").Html);
            Assert.Contains("登录名密码错误", LogIn("admin", "wrong").Html);

            var browser = LogIn("admin", "admin");
            // A good login lands on a page that links both the top menu and the left menu.
            Assert.Contains("AdminTop.aspx", browser.Html);
            Assert.Contains("AdminLeft.aspx", browser.Html);

            browser.Get("Logout.aspx");
            // Logging out redirects to the login page. A later request for AdminTop answers with
            // script that opens login.aspx in the top frame, which shows the session has ended.
            Assert.EndsWith("login.aspx", browser.Url.AbsolutePath, System.StringComparison.OrdinalIgnoreCase);
            Assert.Contains("window.open('login.aspx','_top')", browser.Get("AdminTop.aspx"));
        }

        [Fact]
        public void TopMenuShowsTheCategoriesAndEachCategoryItsLinks()
        {
            var browser = LogIn("admin", "admin");
            string top = browser.Get("AdminTop.aspx");
            foreach (string category in new[] { "系统管理", "会员商家", "商品管理", "订单配送", "返利提成", "内容配置" })
            {
                Assert.Contains(category, top);
            }

            // cid picks the category whose links the left menu lists: cid 1 lists the admin-user
            // pages but not the member list, and cid 2 lists the member list.
            string left = browser.Get("AdminLeft.aspx?cid=1");
            Assert.Contains("Admin/List.aspx", left);
            Assert.Contains("后台用户管理", left);
            Assert.DoesNotContain("Members/List.aspx", left);
            Assert.Contains("Members/List.aspx", browser.Get("AdminLeft.aspx?cid=2"));
        }
    }
}
