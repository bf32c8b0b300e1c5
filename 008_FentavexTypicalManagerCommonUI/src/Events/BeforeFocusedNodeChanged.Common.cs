/*
 * Handler signature for events that carry BeforeFocusedNodeChangedEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void BeforeFocusedNodeChangedEventHandler(object sender, BeforeFocusedNodeChangedEventArgs e);
}
