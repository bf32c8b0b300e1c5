/*
 * Small string and collection helpers: null-tolerant emptiness tests, case-insensitive comparisons
 * under the current culture, ordering by sequence number and add-if-absent. Guard's
 * case-insensitive methods call EqualsIgnoreCase here, so its comparison rule applies to both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Utils.Extensions
{
    /// <summary>
    /// Extension methods of the API and the CAD add-in.
    /// </summary>
    public static class Extensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// One line per item, each behind the bullet.
        /// </summary>
        public static string ToBulletList(this IEnumerable<string> items, string bullet) => string.Join(Environment.NewLine, items.Select(item => bullet + item));

        /// <summary>
        /// True for a null collection or one without items.
        /// </summary>
        public static bool IsNullOrEmpty(this System.Collections.IEnumerable values) => values == null || !values.GetEnumerator().MoveNext();

        /// <summary>
        /// False for null; true when at least one text is neither null nor empty.
        /// </summary>
        public static bool IsAnyNotNullOrEmpty(this IEnumerable<string> values) => values != null && values.Any(v => !string.IsNullOrEmpty(v));

        public static string ToStringNullSafe(this object value) => value?.ToString() ?? string.Empty;

        /// <summary>
        /// Culture-aware and case-insensitive; two nulls are equal, and null never equals a text.
        /// </summary>
        public static bool EqualsIgnoreCase(this string value, string other) => string.Equals(value, other, StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Null on either side gives false rather than throwing, as in EndsWithIgnoreCase.
        /// </summary>
        public static bool StartsWithIgnoreCase(this string value, string other) => value != null && other != null && value.StartsWith(other, StringComparison.CurrentCultureIgnoreCase);

        public static bool EndsWithIgnoreCase(this string value, string other) => value != null && other != null && value.EndsWith(other, StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// OrderBy is stable, so elements with equal SequenceNumber keep their input order.
        /// </summary>
        public static IEnumerable<T> OrderBySequenceNumber<T>(this IEnumerable<T> elements) where T : IOrderedElement => elements.OrderBy(e => e.SequenceNumber);

        /// <summary>
        /// Runs the action on every item in order; a null sequence throws NullReferenceException.
        /// </summary>
        public static void ForSome<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// Uses the collection's own Contains, so duplicates are judged by its equality, and a List
        /// scans all items on each call.
        /// </summary>
        public static void AddNotExists<T>(this ICollection<T> collection, T item)
        {
            if (!collection.Contains(item))
                collection.Add(item);
        }
    }
}
