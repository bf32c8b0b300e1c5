namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Message look-up by key or text; without a translation table the key itself is the message.
    /// </summary>
    public static class MessageCatalog
    {
        public static string Lookup(string key) => key;

        public static string Lookup(string key, params object[] args) => string.Format(key, args);
    }
}
