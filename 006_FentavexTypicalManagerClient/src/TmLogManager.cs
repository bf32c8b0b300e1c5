using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The client's log, written to the trace listeners of the process.
	/// </summary>
	public sealed class TmLogManager
	{
		internal static TmLogManager Instance { get; } = new TmLogManager();

		internal void Error(string message) => Trace.TraceError(message);

		internal void TotalMemoryUsage(string title) => Trace.TraceInformation($"{title} {GC.GetTotalMemory(false)} bytes");
	}
}
