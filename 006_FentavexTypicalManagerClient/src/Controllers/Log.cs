namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Diagnostics;

    /// <summary>
    /// The controllers' usage log: a message and its values, written to the trace listeners.
    /// </summary>
    internal static class Log
    {
        public static void InfoFormat(string message, params object[] values)
        {
            Trace.TraceInformation(message + ": " + string.Join(", ", values));
        }
    }
}
