/*
 * Holds the electrical location service field of the electrical location tree view.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    public partial class TreeViewElectricalLocation
    {
        private IElectricalLocationService fElectricalLocationService;
    }
}
