using Microsoft.Win32;

namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    /// <summary>
    /// Finds the program registered to open files of an extension.
    /// </summary>
    internal sealed class RegistryReader
    {
        /// <summary>
        /// The executable of the extension's open command, or null when none is registered.
        /// </summary>
        public string GetRegisteredApplicationExe(string extension)
        {
            using (var type = Registry.ClassesRoot.OpenSubKey("." + extension))
            {
                var progId = type?.GetValue(null) as string;
                if (string.IsNullOrEmpty(progId))
                    return null;
                using (var command = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command"))
                {
                    var line = (command?.GetValue(null) as string)?.Trim();
                    if (string.IsNullOrEmpty(line))
                        return null;
                    return line.StartsWith("\"") ? line.Substring(1, line.IndexOf('"', 1) - 1) : line.Split(' ')[0];
                }
            }
        }
    }
}
