using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Interface.ExceptionHandling
{
    /// <summary>
    /// Logs the exceptions that the UI handles.
    /// </summary>
    public class ExceptionManager
    {
        public static ExceptionManager Instance { get; } = new ExceptionManager();

        public void Error(string message, Exception exception)
        {
            Trace.TraceError("{0}{1}{2}", message, Environment.NewLine, exception);
        }
    }
}
