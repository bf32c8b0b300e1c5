namespace Fentavex.TypicalManager.Client
{
	internal enum MeasurePointCategory
	{
		Client
	}

	/// <summary>
	/// A named point of the client's timing log: each Log writes the time since the point was made, so two calls
	/// bracket a step.
	/// </summary>
	internal sealed class MeasurePoint
	{
		private readonly OperationLog fLog;

		internal MeasurePoint(MeasurePointCategory category, string name, object context, bool detailed)
			=> fLog = new OperationLog(name, category.ToString(), context, detailed);

		internal void Log(object sender, object state, bool detailed = false) => fLog.Finish(sender, state);
	}
}
