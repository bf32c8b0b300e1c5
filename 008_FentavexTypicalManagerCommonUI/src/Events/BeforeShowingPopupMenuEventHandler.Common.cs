/*
 * Handler signature for events that carry BeforeShowingPopupMenuEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void BeforeShowingPopupMenuEventHandler(object sender,Events.BeforeShowingPopupMenuEventArgs e);
}
