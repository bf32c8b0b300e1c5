/*
 * Declares tree-list utilities for saving and restoring tree state, in memory or through a stream.
 * Other members collect child nodes and selected nodes, set the save-state type per tree, test
 * whether a parent is in a collection, and add fixed left/right items to a column menu.
 */
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface ITreeListHelper
    {
        void ClearTreeListLocks();

        void SaveState();

        void LoadState();
        /// <summary>
        /// The LoadState overloads restore saved state and additionally take an object to expand, a
        /// node to focus, or a flag that controls focus.
        /// </summary>
        void LoadState(object objectToExpand);
        void LoadState(TreeListNode nodeToFocus);
        void LoadState(bool setFocus);

        /// <summary>
        /// One overload walks the wrapper interface and yields an enumerable. The other works on
        /// raw DevExpress nodes and returns a List.
        /// </summary>
        IEnumerable<IFentavexTreeListNode> GetAllChildNodes(IFentavexTreeListNode node);

        List<TreeListNode> GetAllChildNodes(TreeListNode node);

        List<TreeListNode> GetSelectedTreeListNodes(FentavexTreeList treeList);

        void SetTreeListHelperSaveStateType(FentavexTreeList treeList, TreeListSaveStateType treeListSaveStateType);

        /// <summary>
        /// Without the type argument, the implementation picks the save-state type itself.
        /// </summary>
        void SetTreeListHelperSaveStateType(FentavexTreeList treeList);

        bool IsParentInCollection(IEnumerable<TreeListNode> collection, TreeListNode parentNode);

        void AddFixedLeftRightPopUpMenuItems(TreeListColumnMenu menu);

        void SaveSateToStream(Stream stream);

        void LoadStateFromStream(Stream stream);
    }
}
