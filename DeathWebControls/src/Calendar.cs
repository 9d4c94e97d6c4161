using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DeathWebControls
{
    /// <summary>
    /// Date box for search forms: renders an &lt;input type="date"&gt; whose Text is a date
    /// in yyyy-MM-dd or empty, and keeps the posted value across postbacks.
    /// </summary>
    [ValidationProperty("Text")]
    public class Calendar : WebControl, IPostBackDataHandler
    {
        public Calendar() : base(HtmlTextWriterTag.Input)
        {
        }

        /// <summary>The date as yyyy-MM-dd, or "" when no valid date was given.</summary>
        public string Text
        {
            get { return (string)ViewState["Text"] ?? string.Empty; }
            set { ViewState["Text"] = Normalize(value); }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            base.AddAttributesToRender(writer);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null)
            {
                return false;
            }
            Text = posted;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }

        /// <summary>Turns any readable date into yyyy-MM-dd; anything else into "".</summary>
        private static string Normalize(string value)
        {
            DateTime date;
            value = (value ?? string.Empty).Trim();
            if (value.Length > 0
                && (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    || DateTime.TryParse(value, out date)))
            {
                return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return string.Empty;
        }
    }
}
