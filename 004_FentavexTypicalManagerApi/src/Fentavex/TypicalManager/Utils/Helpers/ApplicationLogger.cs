/*
 * Sends every log level to System.Diagnostics.Trace. Info, warning and error map to the matching
 * Trace methods, and both Fatal overloads log as errors with the exception's full text.
 */
using System;
using System.Diagnostics;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Utils.Helpers
{
    /// <summary>
    /// The process's log, written to the trace listeners of the host.
    /// </summary>
    public class ApplicationLogger : IApplicationLogger
    {
        public static ApplicationLogger Instance { get; } = new ApplicationLogger();

        public void Info(string message) => Trace.TraceInformation(message);

        /// <summary>
        /// GetTotalMemory(false) reads the managed heap size without forcing a collection. A null
        /// title leaves a leading space.
        /// </summary>
        public void TotalMemoryUsage(string title = null) => Info($"{title} {GC.GetTotalMemory(false)} bytes");

        public void Warning(string message) => Trace.TraceWarning(message);

        public void Error(string message) => Trace.TraceError(message);

        public void Error(string message, Exception exception) => Error($"{message} {exception}");

        public void Fatal(Exception exception) => Error(exception.ToString());

        public void Fatal(string message, Exception exception) => Error(message, exception);
    }
}
