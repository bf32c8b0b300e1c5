/*
 * Hooks the current application domain's resource and assembly resolution events the first time
 * the class is used. It then keeps the assembly loaded from what ResolveAssembly returns for the
 * executing assembly.
 */
namespace TypicalManager.ImportExport
{
    using System;
    using System.Reflection;
    using System.Security.Cryptography;

    internal partial class AssemblyResolver
    {
        #region Static Fields

        private static readonly Assembly LoadedAssembly;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="AssemblyResolver"/> class.
        /// </summary>
        static AssemblyResolver()
        {
            // The handlers are attached before the load below, so any resolution that load
            // triggers already reaches them.
            AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;

            var executingAssembly = Assembly.GetExecutingAssembly();
            var executingname = ResolveAssembly(executingAssembly);
            LoadedAssembly = Assembly.Load(executingname);
        }

        #endregion
    }
}
