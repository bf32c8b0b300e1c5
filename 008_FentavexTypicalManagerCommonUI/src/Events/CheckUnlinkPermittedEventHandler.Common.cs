namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Checks if the selected items can be unlinked while pressing unlink button
    /// </summary>
    public delegate void CheckUnlinkPermittedEventHandler(object sender, CheckUnlinkPermittedEventArgs e);
}
