// A stand-in for the Alipay SDK, written for this project.
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Com.Alipay
{
    /// <summary>Builds the request that sends the buyer to the payment gateway.</summary>
    public class Service
    {
        /// <summary>
        /// Returns the HTML of a form that posts the given parameters, plus service, _input_charset and
        /// partner, seller_email, notify_url, return_url (those set in appSettings), to the gateway, and submits itself.
        /// Nothing is signed: the stand-in's gateway checks nothing.
        /// </summary>
        public string Create_direct_pay_by_user(SortedDictionary<string, string> sParaTemp)
        {
            SortedDictionary<string, string> para = new SortedDictionary<string, string>(sParaTemp);
            AddSetting(para, "service", "create_direct_pay_by_user");
            AddSetting(para, "_input_charset", "utf-8");
            AddSetting(para, "partner", Config.Partner);
            AddSetting(para, "seller_email", Config.SellerEmail);
            AddSetting(para, "notify_url", Config.NotifyUrl);
            AddSetting(para, "return_url", Config.ReturnUrl);

            StringBuilder html = new StringBuilder();
            html.Append("<form id=\"alipaysubmit\" name=\"alipaysubmit\" method=\"post\" action=\"")
                .Append(HttpUtility.HtmlAttributeEncode(Config.Gateway)).Append("\">");
            foreach (KeyValuePair<string, string> p in para)
            {
                html.Append("<input type=\"hidden\" name=\"").Append(HttpUtility.HtmlAttributeEncode(p.Key))
                    .Append("\" value=\"").Append(HttpUtility.HtmlAttributeEncode(p.Value ?? string.Empty)).Append("\"/>");
            }
            html.Append("<input type=\"submit\" value=\"确认\" style=\"display:none;\"/></form>");
            html.Append("<script>document.forms['alipaysubmit'].submit();</script>");
            return html.ToString();
        }

        /// <summary>Adds a parameter unless it is empty or the caller gave it already.</summary>
        private static void AddSetting(SortedDictionary<string, string> para, string name, string value)
        {
            if (value.Length > 0 && !para.ContainsKey(name))
            {
                para[name] = value;
            }
        }
    }
}
