namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Checks if the selected items can be deleted while pressing delete button
    /// </summary>
    public delegate void CanDeleteItemsEventHandler(object sender, CanDeleteItemsEventArgs e);
}
