namespace Fentavex.TypicalManager.Common.UI.Events
{
	/// <summary>
	/// Delegate executed for canceling
	/// </summary>
	public delegate void Cancel();
}
