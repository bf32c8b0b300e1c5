namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Short name under which the import screens read the client's language strings.
    /// </summary>
    internal static class L
    {
        internal static string Lng(string name, params object[] args) => Properties.Resources.GetString(name, args);
    }
}
