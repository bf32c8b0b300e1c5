/*
 * Reads an assembly's version and file time into an AssemblyIdentity, and provides one shared
 * clock that reads local time.
 */
using System;
using System.IO;

namespace Fentavex.TypicalManager.Common.Extension
{
    internal static class CommonExtension
    {
        public static AssemblyIdentity AssemblyIdentity(this Type type)
        {
            var assembly = type.Assembly;
            // The build date is the assembly file's last write time, so copying the file can
            // change it. The type's assembly must have been loaded from a file, because Location
            // is empty otherwise.
            return new AssemblyIdentity(assembly.GetName().Version.ToString(), File.GetLastWriteTime(assembly.Location));
        }
    }

    /// <summary>
    /// An assembly's version and the time its file was built.
    /// </summary>
    internal sealed class AssemblyIdentity
    {
        public AssemblyIdentity(string assemblyVersion, DateTime buildDate)
        {
            AssemblyVersion = assemblyVersion;
            BuildDate = buildDate;
        }

        public string AssemblyVersion { get; }

        public DateTime BuildDate { get; }
    }
}

namespace Fentavex.TypicalManager.Interface.UI
{
    internal static class Current
    {
        public static SystemClock System { get; } = new SystemClock();
    }

    internal sealed class SystemClock
    {
        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        public DateTime CurrentDateTime => DateTime.Now;
    }
}
