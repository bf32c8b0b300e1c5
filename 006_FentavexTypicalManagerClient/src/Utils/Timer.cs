using System.Diagnostics;
using Fentavex.Logging;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Times a step: Start starts it, Stop writes its duration to the trace under the logger type and text.
    /// </summary>
    public class Timer<T>
    {
        private readonly object fCategory;
        private readonly T fText;
        private Stopwatch fWatch;

        public Timer(LoggerType loggerType, T text) : this((object)loggerType, text)
        {
        }

        protected Timer(object category, T text)
        {
            fCategory = category;
            fText = text;
        }

        public void Start() => fWatch = Stopwatch.StartNew();

        /// <summary>
        /// A step that was never started writes nothing.
        /// </summary>
        public void Stop()
        {
            if (fWatch == null) return;
            Trace.WriteLine($"{fCategory} {fText} {fWatch.ElapsedMilliseconds} ms");
            fWatch = null;
        }
    }
}
