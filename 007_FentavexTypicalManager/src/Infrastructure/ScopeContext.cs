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

        public static ScopeLogger Current => Logger;

        /// <summary>
        /// Whether timings of calculations are written to the log.
        /// </summary>
        public static bool LogLevelPerformance { get; set; }

        internal sealed class ScopeLogger
        {
            public void Error(string message, Exception exception)
            {
                Trace.TraceError($"{message} {exception}");
            }

            public void Info(string message)
            {
                Trace.TraceInformation(message);
            }
        }
    }

    /// <summary>
    /// Traces the start and end of a piece of work with the time it took.
    /// </summary>
    internal sealed class ScopeTracker
    {
        private readonly ScopeContext.ScopeLogger fLogger;
        private readonly Stopwatch fWatch = Stopwatch.StartNew();

        public ScopeTracker(ScopeContext.ScopeLogger logger, string category, string name, bool enabled)
        {
            fLogger = logger;
        }

        public void Trace(string message, object data, bool done = true)
        {
            fLogger.Info(done ? $"{message} {fWatch.Elapsed}" : message);
        }
    }
}
