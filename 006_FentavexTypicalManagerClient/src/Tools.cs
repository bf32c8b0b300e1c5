namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The client's texts under the name Tools.GetLocalizedText that callers use.
    /// </summary>
    internal static class Tools
    {
        internal static string GetLocalizedText(string key) => Methods.GetLanguageText(key);
    }
}
