/*
 * Folds values into one hash from HashSeed, one combine step per value: typed combiners for the
 * two-argument form, the object combiner for params, and HashSeed itself when no values are
 * passed.
 */
namespace App
{
    public static partial class HashCodeHelper
    {
        public static int Combine<T1, T2>(T1 first, T2 second)
        {
            return GenericHashCombiner<T2>.instance.Combine(GenericHashCombiner<T1>.instance.Combine(HashSeed, first), second);
        }

        public static int Combine(params object[] values)
        {
            var hash = HashSeed;
            foreach (var value in values)
                hash = ObjectHashCombiner.instance.Combine(hash, value);
            return hash;
        }
    }
}
