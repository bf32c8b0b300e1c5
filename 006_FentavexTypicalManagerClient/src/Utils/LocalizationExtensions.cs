using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The client's text of a resource key, written after the key ("Caption_Channels".i18n()).
    /// </summary>
    internal static class LocalizationExtensions
    {
        public static string i18n(this string key) => Resources.GetString(key);
    }
}
