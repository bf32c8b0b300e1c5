using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Utils
{
    /// <summary>
    /// Traces a method's run: BeginMethod starts it, each context item is written as it is added, and
    /// disposing the context writes the method's duration.
    /// </summary>
    public static class Logger
    {
        public enum Category
        {
            TreeView
        }

        public static MethodContext BeginMethod(Category category, string method) => new MethodContext(category + " " + method);

        public sealed class MethodContext : IDisposable
        {
            private readonly string fMethod;
            private readonly Stopwatch fWatch = Stopwatch.StartNew();

            internal MethodContext(string method)
            {
                fMethod = method;
            }

            public void AddContextItem(string name, object value) => Trace.WriteLine($"{fMethod} {name}={value}");

            public void Dispose() => Trace.WriteLine($"{fMethod} {fWatch.ElapsedMilliseconds} ms");
        }
    }
}
