namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Checks if the search results from connect to simulation diagram dialog while pressing accept button
    /// </summary>
    public delegate void AcceptConnectDiagramItemsHandler(object sender, Events.AcceptConnectDiagramItemsEventArgs e);
}
