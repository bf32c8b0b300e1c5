using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The log of the business layer; entries go to the trace listeners.
    /// </summary>
    internal static class ScopeContext
    {
        public static ScopeLogger Logger { get; } = new ScopeLogger();

        internal sealed class ScopeLogger
        {
            public void Error(string message, Exception exception)
            {
                Trace.TraceError($"{message} {exception}");
            }
        }
    }
}
