using System;
using System.Security.Cryptography;
using System.Text;

namespace VELTALIX.Shop.DBUtility
{
    /// <summary>
    /// DES encryption with the shop's fixed key, written as hex so it can travel in a query string.
    /// </summary>
    public static class DESEncrypt
    {
        /// <summary>
        /// The fixed 8-byte key (also used as the IV).
        /// </summary>
        private const string Key = "Vx7#Sh0p";

        /// <summary>
        /// Encrypts the UTF-8 text and returns the bytes as uppercase hex; null counts as "".
        /// </summary>
        public static string Encrypt(string Text)
        {
            byte[] input = Encoding.UTF8.GetBytes(Text ?? string.Empty);
            byte[] output;
            using (DES des = CreateDes())
            {
                using (ICryptoTransform encryptor = des.CreateEncryptor())
                {
                    output = encryptor.TransformFinalBlock(input, 0, input.Length);
                }
            }
            StringBuilder hex = new StringBuilder(output.Length * 2);
            foreach (byte b in output)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Reverses Encrypt; the hex may be in either case. Throws on text that Encrypt did not make.
        /// </summary>
        public static string Decrypt(string Text)
        {
            if (Text == null)
            {
                throw new ArgumentNullException("Text");
            }
            if (Text.Length % 2 != 0)
            {
                throw new FormatException("The encrypted text is not whole hex bytes.");
            }
            byte[] input = new byte[Text.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(Text.Substring(i * 2, 2), 16);
            }
            byte[] output;
            using (DES des = CreateDes())
            {
                using (ICryptoTransform decryptor = des.CreateDecryptor())
                {
                    output = decryptor.TransformFinalBlock(input, 0, input.Length);
                }
            }
            return Encoding.UTF8.GetString(output);
        }

        /// <summary>
        /// DES in CBC mode with PKCS7 padding, keyed with the fixed key.
        /// </summary>
        private static DES CreateDes()
        {
            DES des = DES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Encoding.ASCII.GetBytes(Key);
            des.IV = Encoding.ASCII.GetBytes(Key);
            return des;
        }
    }
}
