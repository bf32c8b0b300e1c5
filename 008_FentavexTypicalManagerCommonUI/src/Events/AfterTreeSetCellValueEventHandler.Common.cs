/*
 * Handler signature for events that carry AfterTreeSetCellValueEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate void AfterTreeSetCellValueEventHandler(object sender,
															AfterTreeSetCellValueEventArgs e);
}
