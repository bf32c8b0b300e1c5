namespace Fentavex.TypicalManager.Common.UI.Resources
{
    /// <summary>
    /// The localized UI texts by key. Their translations are not in the checkout, so each text is a placeholder made of its key.
    /// </summary>
    public static class ResourceUtils
    {
        public static string GetLocalazedString(string key) => $"[{key}]";
    }
}
