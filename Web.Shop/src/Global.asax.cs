using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using VELTALIX.Shop.Common;

namespace Web.Shop
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before every page: a login cookie whose ticket this server did not make counts as no login.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            Utils.CheckUserLoginCookie();
        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }
    }
}
