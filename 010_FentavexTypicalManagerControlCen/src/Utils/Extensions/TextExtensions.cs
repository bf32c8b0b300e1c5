/*
 * String helpers for the forms. Three lookup names all resolve through MessageCatalog, and the
 * rest test strings and objects for null, empty or blank values.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client
{
    /// <summary>
    /// Texts by key for the Control Center's forms; without a translation table the key is the text.
    /// </summary>
    internal static class TextExtensions
    {
        public static string Translate(this string key) => MessageCatalog.Lookup(key);

        public static string PhraseTypical(this string key) => MessageCatalog.Lookup(key);

        public static string LanguageLookup(this string key) => MessageCatalog.Lookup(key);

        /// <summary>
        /// Returns the message unchanged.
        /// </summary>
        public static string ReplaceMessage(this string message) => message;

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// Tests the object's ToString, so the number 0 gives "0" and is not empty, while null
        /// counts as empty.
        /// </summary>
        public static bool IsNullOrEmpty(this object value) => string.IsNullOrEmpty(value?.ToString());

        public static bool IsNotNullOrEmpty(this object value) => !string.IsNullOrEmpty(value?.ToString());

        /// <summary>
        /// Null gives false here, because null?.Length is null and not 0; only "" gives true.
        /// </summary>
        public static bool IsEmpty(this string value) => value?.Length == 0;

        /// <summary>
        /// True for null, for "" and for whitespace such as "  ".
        /// </summary>
        public static bool IsBlank(this string value) => string.IsNullOrWhiteSpace(value);

        public static string DecryptData(this string value) => Fentavex.TypicalManager.Utils.AppDataPathResolver.DecryptData(value);
    }
}
