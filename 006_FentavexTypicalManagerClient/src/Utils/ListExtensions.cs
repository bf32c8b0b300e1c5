namespace Fentavex.TypicalManager.Client.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    /// <summary>
    /// Membership of a value in a set of values and in-place replacement of list items.
    /// </summary>
    public static class ListExtensions
    {
        public static bool In<T>(this T value, params T[] values) => values.Contains(value);

        public static IList<T> AsList<T>(this T item) => new List<T> { item };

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

        public static void AddIfUnique<T>(this List<T> list, T item) => BusinessLayer.BusinessObjects.CollectionHelper.AddUnique(list, item);

        public static void AddIfNotExists<T>(this List<T> list, T item) => AddIfUnique(list, item);

        /// <summary>
        /// The items in their sequence order, the order lists show when the user has chosen none.
        /// </summary>
        public static IEnumerable<T> SortByDefaultSorting<T>(this IEnumerable<T> items) where T : ISequenceNumber => items.OrderBy(item => item.SequenceNumber);

        /// <summary>
        /// The items of the given type, in their order, as a list of their own.
        /// </summary>
        public static List<T> OfTypeRealizing<T>(this System.Collections.IEnumerable items) => items.OfType<T>().ToList();

        /// <summary>
        /// The items that are linked objects, in their order.
        /// </summary>
        public static List<ILinked> ToLinked<T>(this IEnumerable<T> items) => items.OfType<ILinked>().ToList();

        /// <summary>
        /// Every combination that takes one item of each group, in group order; the first group varies slowest.
        /// </summary>
        public static List<List<T>> GetCombinations<T>(this List<List<T>> groups) =>
            groups.Aggregate(new List<List<T>> { new List<T>() },
                (combinations, group) => combinations.SelectMany(c => group.Select(item => new List<T>(c) { item })).ToList());

        /// <summary>
        /// The entities as a list of a controller's entity type.
        /// </summary>
        public static List<T> ToTEntities<T>(this System.Collections.IEnumerable entities) => entities.Cast<T>().ToList();
    }
}
