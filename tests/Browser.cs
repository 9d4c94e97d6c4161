using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// What every web test needs: a browser with its own cookies that opens a page and posts
    /// its form back with the page's hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...).
    /// </summary>
    public class Browser
    {
        private readonly HttpClient client;

        /// <summary>The address of the page last opened.</summary>
        public Uri Url { get; private set; }

        /// <summary>The HTML of the page last opened.</summary>
        public string Html { get; private set; }

        /// <summary>The bytes of the page or file last opened (a download).</summary>
        public byte[] Body { get; private set; }

        public Browser(string site)
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
            client = new HttpClient(handler) { BaseAddress = new Uri(site), Timeout = TimeSpan.FromSeconds(60) };
            client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
        }

        /// <summary>Opens a page and keeps its HTML.</summary>
        public string Get(string path)
        {
            return Keep(client.GetAsync(path).Result);
        }

        /// <summary>
        /// Posts the page's form back: its hidden fields and the inputs it carries, with the given
        /// fields laid over them (a button's name and value among them). Given a url, the form goes there
        /// instead, as a button's PostBackUrl sends it. The page is sent as the Referer, as browsers do.
        /// </summary>
        public string Post(IDictionary<string, string> fields, string url = null)
        {
            var form = Inputs(Html);
            foreach (var field in fields)
            {
                form[field.Key] = field.Value;
            }
            var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            var target = url != null ? new Uri(Url, url) : action.Success ? new Uri(Url, WebUtility.HtmlDecode(action.Groups[1].Value)) : Url;
            var request = new HttpRequestMessage(HttpMethod.Post, target) { Content = new FormUrlEncodedContent(form) };
            request.Headers.Referrer = Url;
            return Keep(client.SendAsync(request).Result);
        }

        /// <summary>Posts the page's form back as multipart/form-data with one file, as a file input does.</summary>
        public string Post(IDictionary<string, string> fields, string fileField, string fileName, byte[] file)
        {
            var form = new MultipartFormDataContent();
            var values = Inputs(Html);
            foreach (var field in fields)
            {
                values[field.Key] = field.Value;
            }
            foreach (var value in values)
            {
                form.Add(new StringContent(value.Value), "\"" + value.Key + "\"");
            }
            form.Add(new ByteArrayContent(file), "\"" + fileField + "\"", "\"" + fileName + "\"");
            return Keep(client.PostAsync(Url, form).Result);
        }

        /// <summary>Posts a named LinkButton or pager link back, as __doPostBack does.</summary>
        public string PostBack(string target, string argument)
        {
            return Post(new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", argument } });
        }

        /// <summary>
        /// The named inputs of a page: hidden and text boxes, checked boxes, selected options.
        /// Submit buttons and disabled inputs are left out; a test names the button it clicks.
        /// </summary>
        public static Dictionary<string, string> Inputs(string html)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string type = Attr(input.Value, "type") ?? "text";
                string name = Attr(input.Value, "name");
                if (name == null || Regex.IsMatch(input.Value, "\\sdisabled", RegexOptions.IgnoreCase) || type == "submit" || type == "button" || type == "image" || type == "file"
                    || ((type == "checkbox" || type == "radio") && input.Value.IndexOf("checked", StringComparison.OrdinalIgnoreCase) < 0))
                {
                    continue;
                }
                form[name] = Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Groups[2].Value, "<option[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
                var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
                if (chosen != null)
                {
                    form[WebUtility.HtmlDecode(select.Groups[1].Value)] = Attr(chosen.Value, "value") ?? "";
                }
            }
            foreach (Match area in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                form[WebUtility.HtmlDecode(area.Groups[1].Value)] = WebUtility.HtmlDecode(area.Groups[2].Value);
            }
            return form;
        }

        private static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private string Keep(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri;
            Body = response.Content.ReadAsByteArrayAsync().Result;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
