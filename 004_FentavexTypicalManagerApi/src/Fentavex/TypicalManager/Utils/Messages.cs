namespace Fentavex.TypicalManager.Utils
{
    /// <summary>
    /// The API's localized texts by resource key, through the program's message catalogue.
    /// </summary>
    public static class Messages
    {
        public static string Get(string key, params object[] args) => MessageCatalog.Lookup(key, args);
    }
}
