namespace TypicalManager.ImportExport
{
    using System;
    using System.Reflection;

    internal partial class AssemblyResolver
    {
        /// <summary>
        /// No embedded resources are decoded here, so none is served.
        /// </summary>
        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args) => null;

        /// <summary>
        /// No embedded assemblies are decoded here; normal probing stays in charge.
        /// </summary>
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args) => null;

        /// <summary>
        /// The name an assembly is loaded under: its own full name.
        /// </summary>
        private static string ResolveAssembly(Assembly assembly) => assembly.FullName;
    }
}
