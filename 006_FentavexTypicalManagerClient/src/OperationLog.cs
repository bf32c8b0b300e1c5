using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The analytics tags of the operations that an operation log times.
	/// </summary>
	internal static class AnalyticsOperationTag
	{
		internal static class Async
		{
			internal const string Divide = "Divide";
		}
	}

	/// <summary>
	/// Writes when an operation (tag and action code) starts and how long it has run when it is finished.
	/// </summary>
	internal sealed class OperationLog
	{
		private readonly string fTag;
		private readonly string fActionCode;
		private readonly Stopwatch fWatch = Stopwatch.StartNew();

		internal OperationLog(string tag, string actionCode, object context, bool detailed)
		{
			fTag = tag;
			fActionCode = actionCode;
		}

		internal void Start(object sender, object state, bool detailed)
		{
			fWatch.Restart();
			Trace.WriteLine($"{fActionCode} {fTag} started");
		}

		internal void Finish(object sender, object state) => Trace.WriteLine($"{fActionCode} {fTag} {fWatch.ElapsedMilliseconds} ms");
	}
}
