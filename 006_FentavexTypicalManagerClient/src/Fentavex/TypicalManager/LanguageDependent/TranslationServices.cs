namespace Fentavex.TypicalManager.LanguageDependent
{
    /// <summary>
    /// The client's texts under the name the value-set screens use.
    /// </summary>
    internal static class TranslationServices
    {
        internal static string Translate(string key) => Client.Properties.Resources.GetString(key);
    }
}
