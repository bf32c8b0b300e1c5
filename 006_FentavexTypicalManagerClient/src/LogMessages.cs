using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Log entries of the client that bracket a job: written once when it starts and once when it has finished.
    /// </summary>
    internal static class LogMessages
    {
        internal sealed class InitSettingsMessages
        {
            private readonly LogCategory fCategory;
            private readonly string fCode;
            private readonly object fContext;
            private readonly bool fWithTime;

            public InitSettingsMessages(LogCategory category, string code, object context, bool withTime)
            {
                fCategory = category;
                fCode = code;
                fContext = context;
                fWithTime = withTime;
            }

            public void Write(object details, object result, bool finished = true)
            {
                var time = fWithTime ? DateTime.Now.ToString("O") + " " : string.Empty;
                Trace.TraceInformation($"{time}{fCategory} {fCode} {(finished ? "finished" : "started")} {fContext} {details} {result}".TrimEnd());
            }
        }
    }
}
