using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

namespace VELTALIX.Shop.Common
{
    /// <summary>
    /// The storefront member's login, the shopping cart number, and new order and product numbers.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Login cookie; its subkey UserID holds the member's UID and its subkey Ticket the proof that this
        /// server wrote it (Logout.aspx expires it).
        /// </summary>
        private const string UserCookieName = "dravivan";

        /// <summary>
        /// Session key holding the member's UID.
        /// </summary>
        private const string UserSessionKey = "dravivanUserID";

        /// <summary>
        /// Cookie holding the cart number (SYS_ShoppingCart.SC_Number).
        /// </summary>
        private const string CartCookieName = "dravivanShopCart";

        /// <summary>
        /// Records the member as logged in: Session["dravivanUserID"] and cookie dravivan, subkey UserID,
        /// with subkey Ticket, a forms ticket for the same UID encrypted with the machine key.
        /// </summary>
        public static void SetUserLoginInfo(string UserID)
        {
            HttpContext context = HttpContext.Current;
            if (context.Session != null)
            {
                context.Session[UserSessionKey] = UserID;
            }
            HttpCookie cookie = new HttpCookie(UserCookieName);
            cookie.Values["UserID"] = UserID;
            cookie.Values["Ticket"] = FormsAuthentication.Encrypt(
                new FormsAuthenticationTicket(1, UserID, DateTime.Now, DateTime.Now.AddYears(1), false, string.Empty));
            context.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// Drops the login cookie from the request unless its subkey Ticket is a ticket this server made for
        /// its subkey UserID, so that the pages reading the cookie see nobody logged in. Runs before every page.
        /// </summary>
        public static void CheckUserLoginCookie()
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpCookie cookie = request.Cookies[UserCookieName];
            if (cookie == null)
            {
                return;
            }
            FormsAuthenticationTicket ticket = null;
            try
            {
                ticket = FormsAuthentication.Decrypt(cookie.Values["Ticket"]);
            }
            catch (Exception)
            {
                // a missing or malformed ticket proves nothing
            }
            if (ticket == null || ticket.Expired || ticket.Name != cookie.Values["UserID"])
            {
                request.Cookies.Remove(UserCookieName);
            }
        }

        /// <summary>
        /// The logged-in member's UID from the session, else from the login cookie; "" when nobody is logged in.
        /// </summary>
        public static string GetUserIdentity()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return string.Empty;
            }
            if (context.Session != null && context.Session[UserSessionKey] != null)
            {
                string sessionValue = context.Session[UserSessionKey].ToString();
                if (sessionValue.Length > 0)
                {
                    return sessionValue;
                }
            }
            HttpCookie cookie = context.Request.Cookies[UserCookieName];
            if (cookie != null && !string.IsNullOrEmpty(cookie.Values["UserID"]))
            {
                return cookie.Values["UserID"];
            }
            return string.Empty;
        }

        /// <summary>
        /// Makes sure the browser has a cart number, giving it a new one when it has none.
        /// </summary>
        public static void SetShopCartCode()
        {
            HttpContext context = HttpContext.Current;
            if (ReadShopCartCode(context).Length > 0)
            {
                return;
            }
            string code = NewNumber();
            context.Response.Cookies.Set(new HttpCookie(CartCookieName, code));
            context.Items[CartCookieName] = code;
        }

        /// <summary>
        /// The browser's cart number (SYS_ShoppingCart.SC_Number), made first when it has none.
        /// </summary>
        public static string GetShopCartCode()
        {
            SetShopCartCode();
            return ReadShopCartCode(HttpContext.Current);
        }

        /// <summary>
        /// A new order number (SYS_Order.O_ID): 20 digits, yyyyMMddHHmmss and 6 random digits.
        /// </summary>
        public static string GetOrderNumber()
        {
            return NewNumber();
        }

        /// <summary>
        /// A new product number (Products.NO): 20 digits, yyyyMMddHHmmss and 6 random digits.
        /// </summary>
        public static string GetNumber()
        {
            return NewNumber();
        }

        /// <summary>
        /// The cart number made in this request or sent by the browser; "" when there is none.
        /// Only digits are accepted, since the number is put into SQL text.
        /// </summary>
        private static string ReadShopCartCode(HttpContext context)
        {
            string code = context.Items[CartCookieName] as string;
            if (code != null)
            {
                return code;
            }
            HttpCookie cookie = context.Request.Cookies[CartCookieName];
            if (cookie != null && PageValidate.IsNumber(cookie.Value))
            {
                context.Items[CartCookieName] = cookie.Value;
                return cookie.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// The current time as yyyyMMddHHmmss followed by 6 random digits.
        /// </summary>
        private static string NewNumber()
        {
            byte[] random = new byte[6];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(random);
            }
            StringBuilder number = new StringBuilder(DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            foreach (byte b in random)
            {
                number.Append((char)('0' + b % 10));
            }
            return number.ToString();
        }
    }
}
