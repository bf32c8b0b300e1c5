/*
 * Handler signature for events that carry BeforeShowingGridEditorEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void BeforeShowingGridEditorEventHandler(object sender, Events.BeforeShowingGridEditorEventArgs e);
}
