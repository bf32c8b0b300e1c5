/*
 * Small argument and string helpers: a null check that passes the value through, a cast that
 * either throws or yields null, chained text replacement and a whitespace test.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.BusinessLayer.ApplicationHelpers
{
    internal static class ReportUpgraderExtensions
    {
        public static T ValidateArgument<T>(this T value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            return value;
        }

        /// <summary>
        /// A null value or one of another type gives null, or an InvalidCastException carrying the
        /// target type's full name when throwException is set.
        /// </summary>
        public static T ValidateType<T>(this object value, bool throwException) where T : class
        {
            if (value is T result)
                return result;
            if (throwException)
                throw new InvalidCastException(typeof(T).FullName);
            return null;
        }

        /// <summary>
        /// Replaces every key of the map in the text by its value.
        /// </summary>
        public static string ReplaceWithDictionary(this string text, IDictionary<string, string> map)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            // Replacements run in the map's enumeration order, each on the previous output, so a
            // value inserted by one key can be rewritten by a later one.
            foreach (var pair in map)
                text = text.Replace(pair.Key, pair.Value);
            return text;
        }

        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }
    }
}
