/*
 * Small string, collection and argument helpers, spread over several namespaces so that each
 * caller reaches them through its own using directive. Most are thin wrappers over
 * string.IsNullOrWhiteSpace under different names, and some of them answer the opposite way, so
 * check the sense of each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Utils.Extensions
{
    internal static class StringExtensions
    {
        public static bool IsNotNullOrWhiteSpace(this string value) => !string.IsNullOrWhiteSpace(value);

        /// <summary>
        /// Returns the value itself, so the check can sit inside an assignment such as a field
        /// initialisation.
        /// </summary>
        public static T ThrowIfNull<T>(this T value, string name) where T : class => value ?? throw new ArgumentNullException(name);
    }
}

namespace Fentavex.TypicalManager.Utils.Helpers
{
    internal static class StringHelperExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);
    }
}

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Helpers
{
    internal static class StringHelpers
    {
        public static bool IsNullOrWhiteSpaceOrEmpty(this string value) => string.IsNullOrWhiteSpace(value);
    }
}

namespace Fentavex.TypicalManager.BusinessLayer.Extensions
{
    internal static class CollectionExtensions
    {
        public static bool HasContent(this string value) => !string.IsNullOrWhiteSpace(value);

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>
        /// A null sequence counts as empty. Any stops after the first item, so a lazy source is
        /// never read in full.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

        /// <summary>
        /// Ordinal and case-insensitive, so "ABC" equals "abc", and two nulls are equal.
        /// </summary>
        public static bool IsEqual(this string value, string other) => string.Equals(value, other, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Contains scans the whole list with Equals, so the cost grows with the list length. A
        /// reference type without an Equals override is compared by identity.
        /// </summary>
        public static void AddIfUnique<T>(this List<T> items, T item)
        {
            if (!items.Contains(item))
                items.Add(item);
        }
    }
}

namespace FentavexUtils
{
    internal static class Throw
    {
        /// <summary>
        /// The same text is passed as both the parameter name and the message of the exception.
        /// </summary>
        public static void IfNull(object value, string message)
        {
            if (value == null)
                throw new ArgumentNullException(message, message);
        }

        /// <summary>
        /// Null, empty and whitespace-only input all throw the same ArgumentException, which
        /// carries no parameter name.
        /// </summary>
        public static void IfNullOrWhiteSpace(string value, string message)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException(message);
        }
    }
}
