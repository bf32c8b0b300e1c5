using System.Linq;

namespace Fentavex.TypicalManager.Common.UI.Dialogs.MessageDialog
{
    /// <summary>
    /// The texts of the main window by key. Their translations are not part of the sources; a text is its key in
    /// brackets, followed by its arguments.
    /// </summary>
    public static class BMsg
    {
        public static string GetString(string key, params object[] args)
            => string.Join(" ", new[] { $"[{key}]" }.Concat(args.Select(a => a?.ToString())));
    }
}
