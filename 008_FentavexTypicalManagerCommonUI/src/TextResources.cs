namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Texts by key. Their translations are not in the checkout, so each text is a placeholder
    /// made of its key.
    /// </summary>
    public static class TextResources
    {
        public static string Get(string key) => GetMessage(key);

        public static string GetMessage(string key)
        {
            return "[" + key + "]";
        }
    }
}
