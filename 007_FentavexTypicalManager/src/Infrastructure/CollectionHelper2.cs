using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Collection helpers.
    /// </summary>
    internal static class CollectionHelper2
    {
        /// <summary>
        /// The items of the given type, in a new list.
        /// </summary>
        public static List<T> AddRange<T>(IEnumerable source) => source?.OfType<T>().ToList() ?? new List<T>();

        /// <summary>
        /// True when there is any item.
        /// </summary>
        public static bool AddRange(IEnumerable source) => source?.Cast<object>().Any() == true;

        public static void AddRange<T>(ICollection<T> target, IEnumerable<T> items)
        {
            foreach (var item in items)
                target.Add(item);
        }

        public static void AddRange<T>(IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source.ToList())
                action(item);
        }

        /// <summary>
        /// The first item that fits, or null.
        /// </summary>
        public static T AddRange<T>(IEnumerable<T> source, Func<T, bool> predicate) => source.FirstOrDefault(predicate);

        /// <summary>
        /// The first item of each global id.
        /// </summary>
        public static IEnumerable<T> AddRange<T>(IEnumerable<T> source, Func<T, Guid> globalId) => source.GroupBy(globalId).Select(g => g.First());

        /// <summary>
        /// The first item of each key.
        /// </summary>
        public static IEnumerable<TValue> AddRange<TKey, TValue>(IEnumerable<TValue> source, Func<TValue, TKey> key)
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (var item in source)
                if (!result.ContainsKey(key(item)))
                    result.Add(key(item), item);
            return result.Values;
        }
    }
}
