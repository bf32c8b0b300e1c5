/*
 * Event-handler delegate signature taking a sender and BoolSettingChangedEventArgs.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    public delegate void BoolSettingChangedEventHandler(object sender, BoolSettingChangedEventArgs e);
}
