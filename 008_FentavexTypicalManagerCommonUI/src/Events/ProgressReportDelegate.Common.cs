namespace Fentavex.TypicalManager.Common.UI.Events
{
	/// <summary>
	/// Reports a progress message of a long-running generation step.
	/// </summary>
	public delegate void ProgressReportDelegate(string message);
}
