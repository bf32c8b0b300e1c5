namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class NinjectUtils
    {
        /// <summary>
        /// Throws ArgumentNullException under the name when a resolved value is null.
        /// </summary>
        public static void AssertNull(object value, string name) => Guard.ArgumentNotNull(value, name);
    }
}
