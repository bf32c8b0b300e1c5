namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Starts measuring a step; StopAndLog writes how long it ran.
	/// </summary>
	internal static class ExecutionTimer
	{
		internal static TmLogDebugTimeMeasure StartNew(string category, string step) => new TmLogDebugTimeMeasure(TmLogManager.Instance, step);
	}
}
