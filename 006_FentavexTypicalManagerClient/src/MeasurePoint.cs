using System.Diagnostics;

namespace Fentavex.TypicalManager.Client
{
	internal enum MeasurePointCategory
	{
		Client
	}

	/// <summary>
	/// A named point of the client's timing log: each Log writes the point's name and the time since it was made, so
	/// two calls bracket a step.
	/// </summary>
	internal sealed class MeasurePoint
	{
		private readonly MeasurePointCategory fCategory;
		private readonly string fName;
		private readonly Stopwatch fWatch = Stopwatch.StartNew();

		internal MeasurePoint(MeasurePointCategory category, string name, object context, bool detailed)
		{
			fCategory = category;
			fName = name;
		}

		internal void Log(object sender, object state, bool detailed = false) => Trace.WriteLine($"{fCategory} {fName} {fWatch.ElapsedMilliseconds} ms");
	}
}
