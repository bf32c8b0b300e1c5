/*
 * Emptiness checks written as the negation of LINQ Any, which stops at the first item or first
 * match. A null source throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    internal static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return !items.Any();
        }

        /// <summary>
        /// True when no item matches the predicate.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return !items.Any(predicate);
        }
    }
}
