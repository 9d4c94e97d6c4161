using System;
using System.Web.UI;

namespace VELTALIX.Shop.Common
{
    /// <summary>
    /// Shows a JavaScript alert when the page is loaded in the browser.
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// Registers an alert of the message. "\n" written in the message stays a JavaScript line break.
        /// </summary>
        public static void Show(Page page, string msg)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "<script type=\"text/javascript\">alert('" + ToScript(msg) + "');</script>");
        }

        /// <summary>
        /// Registers an alert of the message, then sends the browser to the url.
        /// </summary>
        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "<script type=\"text/javascript\">alert('" + ToScript(msg) + "');window.location.href='" + ToScript(url) + "';</script>");
        }

        /// <summary>
        /// Makes the text safe inside a single-quoted JavaScript string in a script block.
        /// Backslashes are kept, because callers write "\\n" for a line break.
        /// </summary>
        private static string ToScript(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            return text.Replace("'", "\\'")
                .Replace("\"", "\\\"")
                .Replace("\r", "")
                .Replace("\n", "\\n")
                .Replace("</", "<\\/");
        }
    }
}
