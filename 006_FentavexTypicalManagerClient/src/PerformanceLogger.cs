using System;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Writes how long a step of its owner ran, from Start to Stop (or disposal).
	/// </summary>
	internal sealed class PerformanceLogger : IDisposable
	{
		private readonly string fStep;
		private TmLogDebugTimeMeasure fMeasure;

		internal PerformanceLogger(object owner, string step)
		{
			fStep = owner.GetType().Name + "." + step;
		}

		internal void Start() => fMeasure = new TmLogDebugTimeMeasure(TmLogManager.Instance, fStep);

		internal void Stop()
		{
			fMeasure?.Dispose();
			fMeasure = null;
		}

		public void Dispose() => Stop();
	}
}
