// A stand-in for the Alipay SDK, written for this project.
using System.Configuration;

namespace Com.Alipay
{
    /// <summary>
    /// Settings from appSettings: AlipayGateway (default http://127.0.0.1:8081/Pay/gateway),
    /// AlipayPartner, AlipaySellerEmail, AlipayNotifyUrl, AlipayReturnUrl.
    /// </summary>
    internal static class Config
    {
        /// <summary>
        /// Each property reads its appSettings key on every access and returns the fallback when
        /// the key is missing or empty.
        /// </summary>
        public const string DefaultGateway = "http://127.0.0.1:8081/Pay/gateway";

        public static string Gateway
        {
            get { return Get("AlipayGateway", DefaultGateway); }
        }

        public static string Partner
        {
            get { return Get("AlipayPartner", string.Empty); }
        }

        public static string SellerEmail
        {
            get { return Get("AlipaySellerEmail", string.Empty); }
        }

        public static string NotifyUrl
        {
            get { return Get("AlipayNotifyUrl", string.Empty); }
        }

        public static string ReturnUrl
        {
            get { return Get("AlipayReturnUrl", string.Empty); }
        }

        private static string Get(string name, string fallback)
        {
            string value = ConfigurationManager.AppSettings[name];
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
