/*
 * Handler signature for events that carry CheckCanRemoveFromConfigurationEventArgs along with the
 * sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void CheckCanRemoveFromConfigurationEventHandler(object sender,CheckCanRemoveFromConfigurationEventArgs e);
}
