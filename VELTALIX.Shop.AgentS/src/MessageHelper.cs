using System.Web.UI;

/// <summary>
/// 简便客户端脚本管理类
/// </summary>
namespace VELTALIX.Shop.Agents
{
    /// <summary>
    /// Both overloads register under one type and key, so only the first message registered per
    /// request is rendered.
    /// </summary>
    class MessageHelper
    {
        /// <summary>
        /// 弹出消息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        public static void Show(System.Web.UI.Page page, string msg)
        {
            // msg must hold no single quote or line break.
            page.ClientScript.RegisterStartupScript(typeof(MessageHelper), "message", "<script>alert('" + msg + "')</script>");
        }

        /// <summary>
        /// 弹出消息并重定向
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        /// <param name="redirect"></param>
        public static void Show(System.Web.UI.Page page, string msg, string redirect)
        {
            page.ClientScript.RegisterStartupScript(typeof(MessageHelper), "message", "<script>alert('" + msg + "');location.href='" + redirect + "'</script>");
        }

    }
}
