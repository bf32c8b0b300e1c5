/*
 * Handler signature for the add-new-object button event, receiving the sender and its event
 * arguments.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void AddNewObjectButtonPressedEventHandler(object sender,
                                                               Events.AddNewObjectButtonPressedEventArgs e);
}
