namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The client's text for a key, with its placeholders filled from the arguments.
    /// </summary>
    internal static class TranslateHelper
    {
        internal static string GetText(string key, params object[] args) => string.Format(Methods.GetLanguageText(key), args);
    }
}
