/*
 * Handler signature for events that carry BeforeShowingTreeEditorEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate void BeforeShowingTreeEditorEventHandler(object sender,
															  Events.BeforeShowingTreeEditorEventArgs e);
}
