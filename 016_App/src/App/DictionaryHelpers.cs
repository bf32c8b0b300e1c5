using System.Collections.Generic;

namespace App
{
    public static partial class DictionaryHelpers
    {
        private sealed class DictionaryEntryAdder<T0, T1>
        {
            public IDictionary<T0, T1> target;
            /// <summary>
            /// Adds each pair through AddIfAbsent, not the dictionary indexer.
            /// </summary>
            internal void Add(KeyValuePair<T0, T1> entry) {
                AddIfAbsent<T0, T1>(target, entry.Key, entry.Value);
            }
        }
    }
}
