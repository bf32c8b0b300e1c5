using System.Collections.Generic;

namespace App
{
    public static partial class DictionaryHelpers
    {
        /// <summary>
        /// Adds the pair unless the key is already there; the first value of a key is kept.
        /// </summary>
        private static void AddIfAbsent<T0, T1>(IDictionary<T0, T1> dictionary, T0 key, T1 value)
        {
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);
            }
        }
    }
}
