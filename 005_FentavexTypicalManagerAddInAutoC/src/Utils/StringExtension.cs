/*
 * String helpers for comparing, null handling, single replacement and newline joining or
 * splitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class StringExtension
    {
        public static bool EqualsIgnoreCase(this string current, string other)
        {
            // Uses the current culture and ignores case, and two nulls compare as equal.
            return string.Equals(current, other, StringComparison.CurrentCultureIgnoreCase);
        }

        public static string ToStringNullSafe(this object obj)
        {
            return obj?.ToString() ?? string.Empty;
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !value.IsNullOrEmpty();
        }

        /// <summary>
        /// Replaces only the first match. For example, "axbx" with "x" to "-" gives "a-bx". An
        /// empty oldString matches at index 0, so newString is inserted at the start.
        /// </summary>
        public static string Replace(this string source, string oldString, string newString, StringComparison comp)
        {
            int index = source.IndexOf(oldString, comp);

            if (index >= 0)
            {
                source = source.Remove(index, oldString.Length);
                source = source.Insert(index, newString);
            }

            return source;
        }

        public static string JoinToNewLineString(this List<string> list)
        {
            // Returns empty when the list is null, empty or starts with a null entry, even if
            // later entries hold text.
            if (list == null || list.FirstOrDefault() == null)
                return string.Empty;

            return string.Join(Environment.NewLine, list.ToArray());
        }

        public static List<string> SplitOnNewLineToList(this string source)
        {
            // An empty string or a lone newline gives an empty list. Empty entries are kept
            // otherwise, so "a" followed by a newline gives ["a", ""].
            if (string.IsNullOrEmpty(source) || source == Environment.NewLine)
            {
                return new List<string>();
            }
            return source.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToList();
        }
    }
}
