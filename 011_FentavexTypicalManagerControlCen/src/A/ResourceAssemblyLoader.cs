/*
 * The static constructor hooks resource and assembly resolution on the current application domain,
 * then loads an assembly named from the executing assembly and keeps it for the class's lifetime.
 */
using System;
using System.Reflection;

namespace A
{
    partial class ResourceAssemblyLoader
    {
        static readonly System.Reflection.Assembly loadedAssembly;

        static ResourceAssemblyLoader()
        {
            // The handlers are attached before the load below, so a resolution failure during that
            // load can reach them.
            System.AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
            System.AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
            System.Reflection.Assembly Current_Assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string en = GetAssemblyName(Current_Assembly);
            loadedAssembly = System.Reflection.Assembly.Load(en);

        }
    }
}
