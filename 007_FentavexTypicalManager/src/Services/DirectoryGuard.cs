/*
 * For an existing directory, the constructor records file as the source and throws
 * UnauthorizedAccessException if the directory lacks write access; otherwise it stores
 * CreateTempDir's result and logs. Dispose only logs.
 */
using System;
using System.IO;

namespace Fentavex.TypicalManager.Services
{
    public partial class DirectoryGuard : IDisposable
    {
        private readonly string _file;
        private readonly string _source;

        public DirectoryGuard(string file, string path)
        {
            // A missing directory leaves both fields null, so IsActive is false.
            if (!Directory.Exists(path)) return;

            _source = file;

            if (!HasDirectoryWriteAccess(path)) throw new UnauthorizedAccessException(MessageCatalog.Lookup(ResourceStrings.GetMessage(11400), new object[] { path }));
            _file = CreateTempDir(file, path);


            Log(ResourceStrings.GetMessage(11457) + file);
        }

        public bool IsActive => !string.IsNullOrEmpty(_source);

        public void Dispose()
        {
            Log(ResourceStrings.GetMessage(10979) + _source);
        }
    }
}
