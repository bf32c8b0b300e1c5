using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Writes how long the application's steps run: the time since the last start (or snapshot that restarts it).
	/// </summary>
	public sealed class ApplicationTimer
	{
		private readonly Stopwatch fWatch = Stopwatch.StartNew();

		public void Start(string step)
		{
			fWatch.Restart();
			Trace.WriteLine($"{step} started");
		}

		public void Snapshot(string step, string detail = null, bool restart = true)
		{
			Trace.WriteLine($"{step} {detail} {fWatch.ElapsedMilliseconds} ms");
			if (restart)
			{
				fWatch.Restart();
			}
		}
	}
}
