using System;
using System.Collections.Generic;

namespace AppBootstrap
{
    internal static class ReportExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }

        public static bool IsNotNullOrWhiteSpace(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }
    }

    internal static class DictionaryMethods
    {
        /// <summary>
        /// The first value under a key stays; an empty key is skipped.
        /// </summary>
        public static void AddEntry<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (key != null && !dictionary.ContainsKey(key))
                dictionary.Add(key, value);
        }
    }
}
