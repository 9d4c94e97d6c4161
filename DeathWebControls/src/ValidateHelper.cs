/*
 * Static validators that test a whole string against one of eight anchored regular-expression
 * patterns held as public constants. Each pattern-based Is method first returns false for null or
 * empty input, then passes its pattern to ValidateRegex. No state is kept between calls. IsString
 * and IsNullOrEmpty only test for null or empty.
 */
namespace DeathWebControls
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 验证帮助类
    /// </summary>
    public class ValidateHelper
    {
        /// <summary>
        /// Requires a leading digit 1 to 9, so "120" passes while "0", "07", "-5" and "1.5" all
        /// fail.
        /// </summary>
        public const string patternNumeric = @"^[1-9][0-9]*$";
        /// <summary>
        /// Checks shape only, with no range check on the fields, so "2007-13-45 99:99:99" matches
        /// as well as "2007-05-07 15:34:09".
        /// </summary>
        public const string patternDate = @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$";
        public const string patternShortDate = @"^\d{4}-\d{2}-\d{2}$";
        public const string patternTime = @"^\d{2}:\d{2}:\d{2}$";
        /// <summary>
        /// The domain part needs at least one dot before the final segment, so "a.b@x-y.com" passes
        /// but "a@b" fails; \w also admits underscores and non-ASCII letters in the local part.
        /// </summary>
        public const string patternEmail = @"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$";
        public const string patternLetters = @"^[a-zA-Z]+$";
        public const string patternAlphanumeric = @"^[a-zA-Z0-9]+$";
        public const string patternChinese = @"^[一-龥]+$";

        /// <summary>
        /// A new Regex is built from the pattern on every call, and Match(input) throws on null, so
        /// the public methods screen out null themselves before calling here.
        /// </summary>
        private static bool ValidateRegex(string pattern, string input)
        {
            Regex r = new Regex(pattern);
            // Because every pattern is anchored with ^ and $, success means the entire input
            // matched, not just a substring.
            return r.Match(input).Success;
        }

        /// <summary>
        /// 验证输入变量是否数字
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否数字</returns>
        public static bool IsNumeric(string input)
        {
            // Empty input would fail the pattern anyway, but null must be caught here because
            // Match rejects a null string.
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternNumeric, input);
        }

        /// <summary>
        /// 验证输入变量是否日期(2007-05-07 15:34:09)
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否日期</returns>
        public static bool IsDate(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternDate, input);
        }

        /// <summary>
        /// 验证输入变量是否日期(2007-05-07)
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否日期</returns>
        public static bool IsShortDate(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternShortDate, input);
        }

        /// <summary>
        /// 验证输入变量是否时间
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>true: 是时间; false: 不是时间</returns>
        public static bool IsTime(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternTime, input);
        }

        /// <summary>
        /// 验证输入变量是否EMail
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否是EMail</returns>
        public static bool IsEmail(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternEmail, input);
        }

        /// <summary>
        /// 验证输入变量是否为26个字母
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否通过</returns>
        public static bool IsLetters(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternLetters, input);
        }

        /// <summary>
        /// 验证输入变量是否为字母或者数字
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否通过</returns>
        public static bool IsAlphanumeric(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternAlphanumeric, input);
        }

        /// <summary>
        /// 验证输入变量是否是中文
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否通过</returns>
        public static bool IsChinese(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return ValidateRegex(patternChinese, input);
        }

        /// <summary>
        /// 输入是否为字符串
        /// </summary>
        /// <param name="input">输入变量</param>
        /// <returns>是否通过</returns>
        public static bool IsString(string input)
        {
            // Returns the inverse of IsNullOrEmpty, so any non-empty string, even " ", counts as a
            // string.
            if (IsNullOrEmpty(input))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 输入是否为Null, 字符串或者为Empty
        /// </summary>
        /// <remarks>
        /// 与System.String.IsNullOrEmpty(String value)作用一致。
        /// </remarks>
        /// <param name="input">输入变量</param>
        /// <returns>是否通过</returns>
        public static bool IsNullOrEmpty(string input)
        {
            // Delegates directly to string.IsNullOrEmpty, so whitespace-only input returns false.
            return string.IsNullOrEmpty(input);
        }
    }
}
