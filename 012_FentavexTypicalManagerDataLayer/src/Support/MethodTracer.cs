using System.Diagnostics;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    internal enum TraceCategory
    {
        DataLayer
    }

    /// <summary>
    /// Writes trace lines of a method with the time since the tracer was made.
    /// </summary>
    internal sealed class MethodTracer
    {
        private readonly TraceCategory fCategory;
        private readonly string fMethod;
        private readonly Stopwatch fWatch = Stopwatch.StartNew();

        public MethodTracer(TraceCategory category, string method, string message, bool traceNow)
        {
            fCategory = category;
            fMethod = method;
            if (traceNow)
            {
                Trace(message, null);
            }
        }

        /// <summary>
        /// withElapsedTime false marks the start of the method.
        /// </summary>
        public void Trace(string message, object value, bool withElapsedTime = true)
        {
            string elapsed = withElapsedTime ? $" {fWatch.ElapsedMilliseconds} ms" : " start";
            System.Diagnostics.Trace.WriteLine($"{fCategory} {fMethod}{elapsed} {message} {value}".TrimEnd());
        }
    }
}
