using System.Collections.Generic;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// The outcome of dividing the I/O of panels.
	/// </summary>
	public class DivideResult
	{
		public int PanelsSucceed { get; set; }

		public int PanelsNoIoToDivide { get; set; }

		/// <summary>
		/// The names of the panels whose I/O could not be divided.
		/// </summary>
		public List<string> PanelsFailed { get; } = new List<string>();
	}
}
