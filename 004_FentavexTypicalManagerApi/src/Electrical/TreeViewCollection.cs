/*
 * Feeds a DevExpress virtual TreeList from a project. The tree list asks for child nodes and for
 * cell values, and this class forwards each request by node type to one of three visitors that are
 * created once per collection. Requests for the root's children arrive with this object as the
 * node, and the answer is the project's top locations. Requests for a location's children get that
 * location's children. Cell edits are accepted by the interface and ignored.
 */
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.TreeViews.Visitors;

namespace Fentavex.TypicalManager.Api.Electrical;

public class TreeViewCollection : TreeList.IVirtualTreeListData
{
    #region Fields

    private readonly ApiProject fProject;
    private readonly VisitorAutoCadElectricalLocation fVisitorAutoCADElectricalLocation;
    private readonly VisitorAutoCadElectricalPage fVisitorAutoCADElectricalPage;
    private readonly VisitorAutoCadElectricalTypical fVisitorAutoCADElectricalTypical;

    #endregion

    internal TreeViewCollection(ApiProject project)
    {
        fProject = project;
        fVisitorAutoCADElectricalLocation = new VisitorAutoCadElectricalLocation();
        fVisitorAutoCADElectricalPage = new VisitorAutoCadElectricalPage();
        fVisitorAutoCADElectricalTypical = new VisitorAutoCadElectricalTypical();
    }

    public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
    {
        // The node is matched by type; any other node type leaves CellData unset.
        switch (info.Node)
        {
            case ElectricalLocation electricalLocation:
                // The column's FieldName selects which value the visitor returns.
                info.CellData = fVisitorAutoCADElectricalLocation.GetCellValue(info.Column.FieldName, electricalLocation);
                break;
            case ElectricalPage electricalPage:
                info.CellData = fVisitorAutoCADElectricalPage.GetCellValue(info.Column.FieldName, electricalPage);
                break;
            case ElectricalTypical electricalTypical:
                info.CellData = fVisitorAutoCADElectricalTypical.GetCellValue(info.Column.FieldName, electricalTypical);
                break;
        }
    }

    public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
    {
        // The tree list passes the data source itself as the node when it asks for the top level.
        if (ReferenceEquals(info.Node, this))
        {
            info.Children = fVisitorAutoCADElectricalLocation.GetChildObjects(fProject);
        }
        else if (info.Node is ElectricalLocation electricalLocation)
        {
            // Only locations get children here; for any other node, Children stays unset.
            info.Children = fVisitorAutoCADElectricalLocation.GetChildObjects(electricalLocation);
        }
    }
    
    void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
    {
        // Forwards to an empty method, so edits made in the tree have no effect.
        VirtualTreeSetCellValue();
    }
    
    protected void VirtualTreeSetCellValue()
    {
    }
}
