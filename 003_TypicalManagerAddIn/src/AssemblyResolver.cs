/*
 * On first use of the type, the static constructor hooks resource and assembly resolution for the
 * current AppDomain. It then loads the assembly named by ResolveAssemblyName. Hooking first lets
 * that load reach the handlers.
 */
using System;
using System.Reflection;

namespace TypicalManager.AddIn;

internal partial class AssemblyResolver
{
    private static readonly Assembly loadedAssembly;

    static AssemblyResolver()
    {
        AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

        Assembly executingAssembly = Assembly.GetExecutingAssembly();
        string text = ResolveAssemblyName(executingAssembly);
        loadedAssembly = Assembly.Load(text);
    }
}
