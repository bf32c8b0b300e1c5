using System;

namespace App
{
    public static partial class HashCodeHelper
    {
        /// <summary>
        /// Seed and multiplier of the hash mix.
        /// </summary>
        private const int HashSeed = 7;
        private const int HashMultiplier = 31;

        [Serializable]
        private sealed class GenericHashCombiner<T>
        {
            public static readonly GenericHashCombiner<T> instance = new GenericHashCombiner<T>();
            public static Func<int, T, int> combiner;
            /// <summary>
            /// Mixes one value in: hash*31 + HashOf(value); seed 7 with a value hashing to 5 gives
            /// 222.
            /// </summary>
            internal int Combine(int hash, T value) {
                return HashMultiplier * hash + HashOf(value);
            }
        }

        [Serializable]
        private sealed class ObjectHashCombiner
        {
            public static readonly ObjectHashCombiner instance = new ObjectHashCombiner();
            public static Func<int, object, int> combiner;
            internal int Combine(int hash, object value) {
                return HashMultiplier * hash + HashOf(value);
            }
        }
    }
}
