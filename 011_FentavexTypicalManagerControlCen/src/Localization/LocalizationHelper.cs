namespace Fentavex.TypicalManager.BusinessLayer.Context.Language
{
    /// <summary>
    /// Message look-up by key; without a translation table the key is the message.
    /// </summary>
    internal static class LocalizationHelper
    {
        public static string GetMessage(string key) => MessageCatalog.Lookup(key);
    }
}
