/*
 * Assembly resolve handlers that supply no assembly; returning null lets the runtime fail the load
 * as it would without a handler.
 */
using System;
using System.Reflection;

namespace A
{
    partial class ResourceAssemblyLoader
    {
        /// <summary>
        /// FullName includes the name, version, culture and public key token.
        /// </summary>
        private static string GetAssemblyName(Assembly assembly) => assembly.FullName;

        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args) => null;

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) => null;
    }
}
