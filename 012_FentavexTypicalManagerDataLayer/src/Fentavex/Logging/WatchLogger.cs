using System.Collections.Generic;
using System.Diagnostics;

namespace Fentavex.Logging
{
    /// <summary>
    /// The layers whose steps are timed.
    /// </summary>
    internal static class InfraWatcherLayer
    {
        internal static class DLBE
        {
            internal const string Component = "DLBE";
        }
    }

    internal static class WatchLogger
    {
        /// <summary>
        /// Times named steps of a component: LogStart starts a step, LogEnd writes its duration to the
        /// trace. The unnamed step is the text given to the constructor.
        /// </summary>
        internal sealed class Logger
        {
            private readonly string fComponent;
            private readonly string fText;
            private readonly Dictionary<string, Stopwatch> fWatches = new Dictionary<string, Stopwatch>();

            public Logger(string component, string text = "")
            {
                fComponent = component;
                fText = text;
            }

            public void LogStart(string text = null)
            {
                fWatches[text ?? fText] = Stopwatch.StartNew();
            }

            /// <summary>
            /// A step that was never started is written without a duration.
            /// </summary>
            public void LogEnd(string text = null)
            {
                string step = text ?? fText;
                string duration = fWatches.TryGetValue(step, out Stopwatch watch) ? $" {watch.ElapsedMilliseconds} ms" : string.Empty;
                fWatches.Remove(step);
                Trace.WriteLine($"{fComponent} {step}{duration}");
            }
        }
    }
}
