namespace App
{
    public static partial class HashCodeHelper
    {
        /// <summary>
        /// The hash code of a value; null gives 0.
        /// </summary>
        private static int HashOf(object value)
        {
            return value?.GetHashCode() ?? 0;
        }
    }
}
