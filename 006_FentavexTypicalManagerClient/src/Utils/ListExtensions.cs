namespace Fentavex.TypicalManager.Client.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Membership of a value in a set of values and in-place replacement of list items.
    /// </summary>
    public static class ListExtensions
    {
        public static bool In<T>(this T value, params T[] values) => values.Contains(value);

        public static void AddIfNotNull<T>(this ICollection<T> list, T item) where T : class
        {
            if (item != null)
                list.Add(item);
        }

        /// <summary>
        /// Puts item in the place of every list item that matches.
        /// </summary>
        public static void ReplaceInIf<T>(this IList<T> list, Func<T, bool> match, T item)
        {
            for (int i = 0; i < list.Count; i++)
                if (match(list[i]))
                    list[i] = item;
        }
    }
}
