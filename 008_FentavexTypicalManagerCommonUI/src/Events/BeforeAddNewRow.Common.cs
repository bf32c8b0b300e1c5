using System.ComponentModel;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	/// <summary>
	/// Delegate executed before adding a new row.
	/// </summary>
	public delegate void BeforeAddNewRow(object sender, CancelEventArgs e);
}
