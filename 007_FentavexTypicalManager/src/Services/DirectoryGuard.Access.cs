using System;
using System.Diagnostics;
using System.IO;

namespace Fentavex.TypicalManager.Services
{
    public partial class DirectoryGuard
    {
        /// <summary>
        /// A file can be created (and is removed again) in the directory.
        /// </summary>
        private static bool HasDirectoryWriteAccess(string path)
        {
            try
            {
                var probe = Path.Combine(path, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// The working directory of the file beside it in the guarded directory.
        /// </summary>
        private static string CreateTempDir(string file, string path)
            => Directory.CreateDirectory(Path.Combine(path, Path.GetFileNameWithoutExtension(file) + ".tmp")).FullName;

        private static void Log(string message) => Trace.WriteLine(message);
    }
}
