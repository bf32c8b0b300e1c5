using System.Reflection;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The program's name, status, version and copyright from its assembly, and the database version it needs.
    /// </summary>
    public class VersionInfo
    {
        private readonly Assembly fAssembly = typeof(VersionInfo).Assembly;

        public string ProductName => fAssembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? fAssembly.GetName().Name;

        public string ProductStatus => fAssembly.GetCustomAttribute<AssemblyConfigurationAttribute>()?.Configuration;

        public string ProductVersion => AppRelease.Version;

        public string CopyRight => fAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;

        public string DataBaseVersion() => DatabaseRelease.Version;
    }
}
