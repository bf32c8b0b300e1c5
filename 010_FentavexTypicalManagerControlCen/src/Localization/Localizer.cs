using System.Linq;

namespace Fentavex.TypicalManager.ControlCenter.Client
{
    /// <summary>
    /// The Control Center's texts by key; without a translation table the key, followed by its values, is the text.
    /// </summary>
    internal static class Localizer
    {
        public static TextSource Active { get; } = new TextSource();

        public static string GetString(string key, params object[] args) => Active.GetString(key, args);
    }

    internal sealed class TextSource
    {
        public string GetString(string key, params object[] args) => args.Length == 0
            ? MessageCatalog.Lookup(key)
            : MessageCatalog.Lookup(key) + ": " + string.Join(", ", args.Select(a => a?.ToString()));
    }

}

namespace Fentavex.TypicalManager.ControlCenter.Client.Localization
{
    internal static class LocalizationHelper
    {
        public static string GetString(string key, params object[] args) => Localizer.GetString(key, args);
    }
}
