using System;
using System.IO;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    /// <summary>
    /// The log of one database's update: a text file named after the database in the update log folder.
    /// </summary>
    public sealed class TypicalLogger : IDisposable
    {
        private readonly StreamWriter fWriter;

        public TypicalLogger(string databaseName, string logDirectory)
        {
            Directory.CreateDirectory(logDirectory);
            fWriter = new StreamWriter(Path.Combine(logDirectory, $"{databaseName}_{DateTime.Now:yyyyMMdd_HHmmss}.log"), true);
        }

        public void Log(string message) => fWriter.WriteLine($"{DateTime.Now:HH:mm:ss} {message}");

        public void Dispose() => fWriter.Dispose();
    }
}
