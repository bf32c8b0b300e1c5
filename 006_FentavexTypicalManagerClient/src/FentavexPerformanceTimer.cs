using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Times a step: Start starts it, End writes its duration to the trace under the category and code.
    /// </summary>
    public class FentavexPerformanceTimer
    {
        private readonly LogCategory fCategory;
        private readonly string fCode;
        private Stopwatch fWatch;

        public FentavexPerformanceTimer(LogCategory category, string code)
        {
            fCategory = category;
            fCode = code;
        }

        public void Start() => fWatch = Stopwatch.StartNew();

        /// <summary>
        /// A step that was never started writes nothing.
        /// </summary>
        public void End()
        {
            if (fWatch == null) return;
            Trace.WriteLine($"{fCategory} {fCode} {fWatch.ElapsedMilliseconds} ms");
            fWatch = null;
        }
    }
}
