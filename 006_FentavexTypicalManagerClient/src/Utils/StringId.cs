using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class StringId
    {
        /// <summary>
        /// The text of a resource key, with its arguments.
        /// </summary>
        internal static string Format(string id, params object[] args) => Resources.GetString(id, args);
    }
}
