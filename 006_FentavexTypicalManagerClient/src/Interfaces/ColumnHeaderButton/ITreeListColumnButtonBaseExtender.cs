/*
 * Contract for an object that adds a button to a named column of a tree list and acts again after
 * the tree reloads.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;

namespace Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton
{
  public interface ITreeListColumnButtonBaseExtender
  {
    void AddButton(IFentavexTreeList treeList, ITreeViewCollection treeViewCollection, string columnName);
    void DoAfterTreeReload(ITreeViewCollection treeViewCollection);
  }
}
