/*
 * Stores style 1's table colours application-wide at startup and starts every new session on style
 * 1, so a page can find a colour by the session's style and a name.
 */
using System;
using System.Web;

namespace VELTALIX.Shop.Web.Manage
{
    /// <summary>
    /// 应用程序：列表页读取的界面风格
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// 风格 1 的表格颜色（键为 风格 + 名称）
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            Application["1xtable_bordercolorlight"] = "#7A9CC6";
            Application["1xtable_titlebgcolor"] = "#D6E3F2";
        }

        /// <summary>
        /// 新会话使用风格 1
        /// </summary>
        protected void Session_Start(object sender, EventArgs e)
        {
            // Kept as a string: "1" is the prefix of the Application keys set at startup.
            Session["Style"] = "1";
        }
    }
}
