using System;
using System.Text.RegularExpressions;

namespace VELTALIX.Shop.Common
{
    /// <summary>
    /// Checks and cleans text that comes from pages.
    /// </summary>
    public static class PageValidate
    {
        private static readonly Regex NumberRegex = new Regex("^[0-9]+\\z");
        private static readonly Regex DecimalRegex = new Regex("^[+-]?[0-9]+(\\.[0-9]+)?\\z");
        private static readonly Regex HtmlTagRegex = new Regex("<[^>]*>");

        /// <summary>
        /// True when the text is one or more digits 0-9 and nothing else.
        /// </summary>
        public static bool IsNumber(string inputData)
        {
            return inputData != null && NumberRegex.IsMatch(inputData);
        }

        /// <summary>
        /// True when the text is a number with an optional sign and an optional decimal part ("-1", "12.50").
        /// </summary>
        public static bool IsDecimal(string inputData)
        {
            return inputData != null && DecimalRegex.IsMatch(inputData);
        }

        /// <summary>
        /// True when the text parses as a date or date and time.
        /// </summary>
        public static bool IsDateTime(string inputData)
        {
            DateTime value;
            return !string.IsNullOrEmpty(inputData) && DateTime.TryParse(inputData, out value);
        }

        /// <summary>
        /// The first length characters of the text, followed by "..." when it was longer; null gives "".
        /// </summary>
        public static string CutString(string inputString, int length)
        {
            if (inputString == null)
            {
                return string.Empty;
            }
            if (length < 0 || inputString.Length <= length)
            {
                return inputString;
            }
            return inputString.Substring(0, length) + "...";
        }

        /// <summary>
        /// Removes HTML tags and the characters that can break out of SQL text:
        /// quotes, semicolons, angle brackets, backslashes and comment marks; null gives "".
        /// </summary>
        public static string FilterStr(string str)
        {
            if (str == null)
            {
                return string.Empty;
            }
            str = HtmlTagRegex.Replace(str, "");
            str = str.Replace("--", "").Replace("/*", "").Replace("*/", "");
            str = str.Replace("'", "").Replace("\"", "").Replace(";", "")
                .Replace("<", "").Replace(">", "").Replace("\\", "");
            return str.Trim();
        }

        /// <summary>
        /// The text without leading and trailing white space; null gives "".
        /// </summary>
        public static string GetTrim(string Value)
        {
            return Value == null ? string.Empty : Value.Trim();
        }
    }
}
