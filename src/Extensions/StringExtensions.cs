using System.Collections.Generic;
using System.Linq;

namespace Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Concatenates with no separator; null elements add nothing.
        /// </summary>
        public static string JoinStrings(this IEnumerable<string> values)
        {
            return string.Concat(values);
        }

        public static bool IsEmptyString(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsBlankString(this string value)
        {
            // Unlike IsEmptyString, also true for whitespace-only text.
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
