/*
 * Handler signature for events that carry AfterValidateEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void AfterValidateEventHandler(object sender, AfterValidateEventArgs e);
}
