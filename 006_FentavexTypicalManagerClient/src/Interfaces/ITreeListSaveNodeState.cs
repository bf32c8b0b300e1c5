/*
 * Contract for storing and restoring tree list view state through paired Save and Load methods for
 * expanded nodes, selection, top visible node index and focused node. LoadFocusedNode returns the
 * node, SetFocusedNode takes one without a tree list, and ExpandNodeByObject expands toward a
 * given object.
 */
#region

using Fentavex.TypicalManager.Client.Components.Treelist;
using DevExpress.XtraTreeList.Nodes;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  interface ITreeListSaveNodeState
  {
    void SaveExpanded( FentavexTreeList treeList );
    void LoadExpanded( FentavexTreeList treeList );
    void SaveSelected( FentavexTreeList treeList );
    void LoadSelected( FentavexTreeList treeList );
    void SaveTopVisibleNodeIndex( FentavexTreeList treeList );
    void LoadTopVisibleNodeIndex( FentavexTreeList treeList );
    void SetFocusedNode( TreeListNode treeListNode );
    void SaveFocusedNode( FentavexTreeList treeList );
    TreeListNode LoadFocusedNode( FentavexTreeList treeList );
    void ExpandNodeByObject(FentavexTreeList treeList, object target);
  }
}
