namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// The outcome of dividing the I/O of panels.
	/// </summary>
	public class DivideResult
	{
	}
}
