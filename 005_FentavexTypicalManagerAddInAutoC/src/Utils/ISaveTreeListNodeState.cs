/*
 * A contract for saving and restoring a DevExpress TreeList's expanded nodes, its selection and
 * its focused node, with the restored focused node returned.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public interface ISaveTreeListNodeState
    {
        void SaveExpanded(TreeList treeList);
        void LoadExpanded(TreeList treeList);

        void SaveSelected(TreeList treeList);
        void LoadSelected(TreeList treeList);

        void SaveFocusedNode(TreeList treeList);
        TreeListNode LoadFocusedNode(TreeList treeList);
    }
}
