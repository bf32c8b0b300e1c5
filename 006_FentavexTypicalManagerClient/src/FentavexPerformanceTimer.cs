namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Times a step under a log category and code: Start starts it, End writes its duration to the trace (as Timer does).
    /// </summary>
    public class FentavexPerformanceTimer : Utils.Timer<string>
    {
        public FentavexPerformanceTimer(LogCategory category, string code) : base(category, code)
        {
        }

        public void End() => Stop();
    }
}
