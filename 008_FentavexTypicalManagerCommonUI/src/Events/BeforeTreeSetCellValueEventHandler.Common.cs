/*
 * Handler signature for events that carry BeforeTreeSetCellValueEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate void BeforeTreeSetCellValueEventHandler(object sender, BeforeTreeSetCellValueEventArgs e);
}
