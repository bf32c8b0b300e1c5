using System;
using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Writes how long the step ran, from its creation to its disposal.
	/// </summary>
	internal sealed class TmLogDebugTimeMeasure : IDisposable
	{
		private readonly string fStep;
		private readonly Stopwatch fWatch = Stopwatch.StartNew();

		internal TmLogDebugTimeMeasure(TmLogManager logger, string step)
		{
			fStep = step;
		}

		public void Dispose() => Trace.WriteLine($"{fStep} {fWatch.ElapsedMilliseconds} ms");

		internal void StopAndLog() => Dispose();
	}
}
