/*
 * Handler signature for events that carry ComponentEditorToolTipEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate void ComponentEditorToolTipEventHandler(object sender, ComponentEditorToolTipEventArgs e);
}
