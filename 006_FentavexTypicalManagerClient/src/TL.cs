namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The client's texts under the name TL.Ts that callers use.
    /// </summary>
    internal static class TL
    {
        internal static string Ts(string key) => Methods.GetLanguageText(key);
    }
}
