/*
 * Handler signature for events that carry BeforeSaveLayoutSettingsEventArgs along with the sender.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
    public delegate void BeforeSaveLayoutSettingsEventHandler(object sender,Events.BeforeSaveLayoutSettingsEventArgs e);
}
