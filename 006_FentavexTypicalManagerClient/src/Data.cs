namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The client's texts under the name Data.Language.GetLanguageText that callers use.
    /// </summary>
    internal static class Data
    {
        internal static class Language
        {
            internal static string GetLanguageText(string key, params object[] args) => Properties.Resources.GetString(key, args);
        }
    }
}
