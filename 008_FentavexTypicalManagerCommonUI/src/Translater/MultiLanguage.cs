namespace Fentavex.TypicalManager.Common.UI.Translater
{
    /// <summary>
    /// The program's texts by key. Their translations are not part of the sources; a text is shown as its key in brackets.
    /// </summary>
    public sealed class MultiLanguage
    {
        private static readonly MultiLanguage fInstance = new MultiLanguage();

        public static MultiLanguage Instance() => fInstance;

        public string GetString(string key) => $"[{key}]";
    }
}
