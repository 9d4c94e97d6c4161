using System;
using System.Security.Cryptography;
using System.Text;

namespace VELTALIX.Shop.Common.DEncrypt
{
    /// <summary>
    /// One-way hashing of passwords.
    /// </summary>
    public static class DEncrypt
    {
        /// <summary>
        /// MD5 of the UTF-8 bytes of the text, as 32 uppercase hex digits
        /// (e.g. "123456" gives "E10ADC3949BA59ABBE56E057F20F883E"); null counts as "".
        /// </summary>
        public static string StringToMD5Hash(string inputString)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(inputString ?? string.Empty));
            }
            StringBuilder hex = new StringBuilder(32);
            foreach (byte b in hash)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
