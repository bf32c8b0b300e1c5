/*
 * Handler signature for events that carry AcceptSourceEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void AcceptSourcesEventHandler(object sender,Events.AcceptSourceEventArgs e);
}
