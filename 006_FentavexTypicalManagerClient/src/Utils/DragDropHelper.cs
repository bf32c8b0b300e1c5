/*
 * Turns the data of a Windows Forms drag into a drag object. A grid drag already carries a
 * DragObject, which is passed through unchanged. A tree drag carries only the node under the
 * mouse; the tree list helper then collects all selected nodes, those whose parent is selected too
 * can be dropped, and their data records are wrapped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Reads what is dragged: the drag object of a grid, or the selected nodes of a tree (optionally only those whose
    /// parent is not dragged too) with their stored objects.
    /// </summary>
    public sealed class DragDropHelper : IDragDropHelper
    {
        private readonly ITreeListHelper fTreeListHelper;

        public DragDropHelper(ITreeListHelper treeListHelper)
        {
            fTreeListHelper = treeListHelper;
        }

        public IDragObject GetDraggedData(IDataObject data) => GetDraggedData(data, false);

        public IDragObject GetDraggedData(IDataObject dataObject, bool dragDropTopNodesOnly)
        {
            // Checked before the node case, so a prebuilt drag object wins; a null data object
            // gives null.
            if (dataObject?.GetData(typeof(DragObject)) is IDragObject dragObject)
                return dragObject;
            if (!(dataObject?.GetData(typeof(TreeListNode)) is TreeListNode node))
                return null;

            var treeList = node.TreeList as FentavexTreeList;
            // A tree that is not a FentavexTreeList contributes only the node being dragged, not
            // its selection.
            List<TreeListNode> nodes = treeList == null ? new List<TreeListNode> { node } : fTreeListHelper.GetSelectedTreeListNodes(treeList);
            if (dragDropTopNodesOnly)
                nodes = nodes.Where(n => !fTreeListHelper.IsParentInCollection(nodes, n.ParentNode)).ToList();
            // OfType drops records that are not IFentavexBase, null ones included, so the list can
            // be shorter than nodes or empty; the source is the tree of the node under the mouse.
            return new DragObject(node.TreeList, nodes.Select(n => n.TreeList.GetDataRecordByNode(n)).OfType<IFentavexBase>().ToList());
        }
    }
}
