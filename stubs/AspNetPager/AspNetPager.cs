// A stand-in for the AspNetPager control (Wuqi.Webdiyer), written for this project.
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    /// <summary>
    /// Pager that renders first / previous / page numbers / next / last links posting back to itself;
    /// a click sets CurrentPageIndex and raises PageChanged, where the page fetches that page of rows.
    /// </summary>
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        /// <summary>How many page numbers are shown around the current one.</summary>
        private const int NumberCount = 10;

        public AspNetPager() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>Raised after CurrentPageIndex changed by a click on the pager.</summary>
        public event EventHandler PageChanged;

        /// <summary>Total number of rows; the page sets it after counting.</summary>
        public int RecordCount
        {
            get { return ViewState["RecordCount"] == null ? 0 : (int)ViewState["RecordCount"]; }
            set { ViewState["RecordCount"] = Math.Max(0, value); }
        }

        /// <summary>Rows per page (default 10).</summary>
        public int PageSize
        {
            get { return ViewState["PageSize"] == null ? 10 : (int)ViewState["PageSize"]; }
            set { ViewState["PageSize"] = Math.Max(1, value); }
        }

        /// <summary>The page shown, 1-based.</summary>
        public int CurrentPageIndex
        {
            get { return ViewState["CurrentPageIndex"] == null ? 1 : (int)ViewState["CurrentPageIndex"]; }
            set { ViewState["CurrentPageIndex"] = Math.Max(1, value); }
        }

        /// <summary>Number of pages for RecordCount and PageSize (at least 1).</summary>
        public int PageCount
        {
            get { return Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        /// <summary>Handles a click: the argument is the page number asked for.</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
            {
                return;
            }
            CurrentPageIndex = Math.Min(Math.Max(1, index), PageCount);
            OnPageChanged(EventArgs.Empty);
        }

        protected virtual void OnPageChanged(EventArgs e)
        {
            if (PageChanged != null)
            {
                PageChanged(this, e);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = Math.Min(CurrentPageIndex, count);
            int first = Math.Max(1, Math.Min(current - NumberCount / 2, count - NumberCount + 1));
            int last = Math.Min(count, first + NumberCount - 1);

            RenderLink(writer, "首页", 1, current > 1, "disabled");
            RenderLink(writer, "上一页", current - 1, current > 1, "disabled");
            for (int i = first; i <= last; i++)
            {
                RenderLink(writer, i.ToString(CultureInfo.InvariantCulture), i, i != current, "current");
            }
            RenderLink(writer, "下一页", current + 1, current < count, "disabled");
            RenderLink(writer, "尾页", count, current < count, "disabled");
            writer.Write(" <span class=\"pager-info\">" + current + "/" + count + "</span>");
        }

        /// <summary>Writes a link posting back the page number, or a span of the given class when inactive.</summary>
        private void RenderLink(HtmlTextWriter writer, string text, int index, bool active, string inactiveClass)
        {
            if (active)
            {
                string href = Page != null
                    ? Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString(CultureInfo.InvariantCulture))
                    : "#";
                writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, inactiveClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            writer.Write(HttpUtility.HtmlEncode(text));
            writer.RenderEndTag();
            writer.Write(" ");
        }
    }
}
