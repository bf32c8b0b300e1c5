namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Null-safe string tests and conversions used by the controllers.
    /// </summary>
    internal static class StringHelper
    {
        public static bool IsNullOrEmpty(string value) => string.IsNullOrEmpty(value);

        public static bool IsNotNullOrEmpty(string value) => !string.IsNullOrEmpty(value);

        public static bool AreEqual(string first, string second) => string.Equals(first, second);

        public static string ObjectToString(object value) => value?.ToString() ?? string.Empty;
    }
}
