/*
 * Returns a tree view collection of a given tree view type under a root object, with an overload
 * that also takes a manufacturer string.
 */
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITreeViewService
  {
    ITreeViewCollection GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject);
    ITreeViewCollection GetTreeViewCollection(TreeViewTypes treeViewType, IFentavexBase rootObject, string manufacturer);
  }
}
