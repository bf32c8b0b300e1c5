using System.Diagnostics;

namespace Fentavex.TypicalManager.Utils.Logging
{
    /// <summary>
    /// The Control Center's trace of the commands it runs.
    /// </summary>
    internal sealed class DebugLogger
    {
        public static DebugLogger Active { get; } = new DebugLogger();

        public void Log(string message) => Trace.WriteLine(message);
    }
}

namespace Fentavex.TypicalManager.ControlCenter.Client
{
    internal static class Debug
    {
        public static void WriteMethodName(string name) => Fentavex.TypicalManager.Utils.Logging.DebugLogger.Active.Log(name);
    }
}
