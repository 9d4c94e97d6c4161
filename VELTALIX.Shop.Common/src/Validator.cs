using System;
using System.Text.RegularExpressions;

namespace VELTALIX.Shop.Common
{
    /// <summary>
    /// Checks the form of values.
    /// </summary>
    public static class Validator
    {
        private static readonly Regex NumericRegex = new Regex("^-?[0-9]+\\z");

        /// <summary>
        /// True when the text is a whole number, digits with an optional leading minus.
        /// </summary>
        public static bool IsNumeric(string input)
        {
            return input != null && NumericRegex.IsMatch(input);
        }
    }
}
