using Fentavex.TypicalManager;

namespace AppBootstrap
{
    /// <summary>
    /// The report and document messages by key, through the program's message catalog.
    /// </summary>
    internal static class ResourceMessageProvider
    {
        public static string Translate(string key) => MessageCatalog.Lookup(key);

        public static string GetString(string key) => MessageCatalog.Lookup(key);

        public static string GetMessage(string key, params object[] args) => LoadString(key, args);

        public static string LoadString(string key, params object[] args)
        {
            string text = MessageCatalog.Lookup(key);
            return args.Length == 0 ? text : text + ": " + string.Join(", ", args);
        }
    }
}
