namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The client's texts by key, as the display field builders ask for them.
    /// </summary>
    internal static class Methods
    {
        internal static string GetLanguageText(string key) => Properties.Resources.GetString(key);
    }
}
