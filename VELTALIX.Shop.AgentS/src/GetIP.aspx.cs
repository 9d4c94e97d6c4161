/*
 * Page exposing GetUserIP, which picks the client address: with no Via server variable it returns
 * Request.UserHostAddress, otherwise the raw X-Forwarded-For header value, unparsed.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VELTALIX.Shop.Agents
{
    public partial class GetIP : System.Web.UI.Page
    {
        public string GetUserIP()
        {
            string ip;
            if (Request.ServerVariables["HTTP_VIA"] == null)
            {
                ip = Request.UserHostAddress;
            }
            else
            {
                ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];   //返回真实的用户的IP，不是代理服务器的
            }
            return ip;
        }
    }
}
