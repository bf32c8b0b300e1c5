using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Marks a named logical operation (such as "PRT-DASH") on the trace correlation stack while it lasts.
    /// </summary>
    internal sealed class TmLogicalOperation : IDisposable
    {
        public TmLogicalOperation(string operationId)
        {
            Trace.CorrelationManager.StartLogicalOperation(operationId);
        }

        public void Dispose() => Trace.CorrelationManager.StopLogicalOperation();
    }
}
