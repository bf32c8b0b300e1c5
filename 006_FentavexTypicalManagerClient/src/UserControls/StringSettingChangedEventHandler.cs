/*
 * Event-handler delegate signature taking a sender and StringSettingChangedEventArgs.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    public delegate void StringSettingChangedEventHandler(object sender, StringSettingChangedEventArgs e);
}
