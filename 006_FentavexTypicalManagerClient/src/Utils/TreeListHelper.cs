/*
 * Saves and restores the view state of a FentavexTreeList (focused node, selection, expanded nodes
 * and top visible row) through an ITreeListSaveNodeState strategy. SetTreeListHelperSaveStateType
 * chooses the strategy and must run before any save or load. A static dictionary shared by all
 * helper instances counts save and load calls per tree list, so nested save/load pairs collapse to
 * the outermost one: the first SaveState captures state and the matching last LoadState restores
 * it. BeginSwitch and EndSwitch turn this counting off and on for every helper. The helper also
 * walks node trees and builds a column menu that pins columns left or right.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.Utils
{
    public sealed class TreeListHelper : ITreeListHelper
    {
        #region Nested Classes

        /// <summary>
        /// Carries the column and the fixed style for one menu item. It is stored in the item's Tag
        /// so the shared click handler knows what to apply.
        /// </summary>
        private class MenuInfo
        {
            #region Public Fields

            public readonly FixedStyle Style;
            public readonly TreeListColumn Column;

            #endregion Public Fields

            #region Public Constructors

            public MenuInfo(TreeListColumn column, FixedStyle style)
            {
                Column = column;
                Style = style;
            }

            #endregion Public Constructors
        }

        #endregion Nested Classes

        #region Private Fields

        /// <summary>
        /// Holds, per tree list, how many SaveState calls came after the first one. It is static,
        /// so every helper bound to the same tree list shares one counter. An entry exists only
        /// between the outermost SaveState and its matching LoadState.
        /// </summary>
        private static readonly Dictionary<FentavexTreeList, int> fTreeListLocks = new Dictionary<FentavexTreeList, int>();
        /// <summary>
        /// Global switch for the nesting counter. When false, every SaveState and LoadState acts at
        /// once and the dictionary is left untouched.
        /// </summary>
        private static bool fUseLock = true;
        private FentavexTreeList fTreeList;
        private ITreeListSaveNodeState fSaveNodeState;

        #endregion Private Fields

        #region Public Static Methods

        /// <summary>
        /// Turns counting off for all helpers until EndSwitch, so calls made in between save or
        /// load right away.
        /// </summary>
        public static void BeginSwitch()
        {
            fUseLock = false;
        }

        public static void EndSwitch()
        {
            fUseLock = true;
        }

        #endregion Public Static Methods

        #region Public Constructors

        public TreeListHelper()
        {

        }

        #endregion Public Constructors

        void ITreeListHelper.SetTreeListHelperSaveStateType(FentavexTreeList treeList)
        {
            SetTreeListHelperSaveStateType(treeList, TreeListSaveStateType.ByNode);
        }

        void ITreeListHelper.SetTreeListHelperSaveStateType(FentavexTreeList treeList, TreeListSaveStateType treeListSaveStateType)
        {
            SetTreeListHelperSaveStateType(treeList, treeListSaveStateType);
        }

        /// <summary>
        /// Binds the tree list and replaces any earlier strategy, so state saved before a rebind is
        /// discarded. Any value other than ByNode or ByData throws NotSupportedException.
        /// </summary>
        private void SetTreeListHelperSaveStateType(FentavexTreeList treeList, TreeListSaveStateType treeListSaveStateType)
        {
            fTreeList = treeList;
            switch (treeListSaveStateType)
            {
                case TreeListSaveStateType.ByNode:
                    fSaveNodeState = new TreeListSaveNodesByNode();
                    break;
                case TreeListSaveStateType.ByData:
                    fSaveNodeState = new TreeListSaveNodesByData();
                    break;
                default:
                    throw new NotSupportedException(treeListSaveStateType.GetType().Name);
            }
        }

        /// <summary>
        /// Returns the node and all its descendants in depth-first pre-order. For example, A with
        /// children B (which has child C) and D gives A, B, C, D.
        /// </summary>
        IEnumerable<IFentavexTreeListNode> ITreeListHelper.GetAllChildNodes(IFentavexTreeListNode node)
        {
            List<IFentavexTreeListNode> childsNodes = new List<IFentavexTreeListNode>();
            GetAllChildNodes(node, childsNodes);
            return childsNodes;
        }

        /// <summary>
        /// Drops the pending counters of all tree lists, so a later LoadState without a new
        /// SaveState does nothing.
        /// </summary>
        void ITreeListHelper.ClearTreeListLocks()
        {
            fTreeListLocks.Clear();
        }

        List<TreeListNode> ITreeListHelper.GetAllChildNodes(TreeListNode node)
        {
            List<TreeListNode> childsNodes = new List<TreeListNode>();
            GetAllChildNodes(node, childsNodes);
            return childsNodes;
        }

        List<TreeListNode> ITreeListHelper.GetSelectedTreeListNodes(FentavexTreeList treeList)
        {
            return GetSelectedTreeListNodes(treeList.Selection);
        }

        bool ITreeListHelper.IsParentInCollection(IEnumerable<TreeListNode> collection, TreeListNode parentNode)
        {
            return IsParentInCollection(collection, parentNode);
        }

        /// <summary>
        /// Adds three check items (not fixed, fixed left, fixed right) to a column header menu, and
        /// the one matching the column's current Fixed value shows checked. Nothing is added when
        /// the menu or its column is null.
        /// </summary>
        void ITreeListHelper.AddFixedLeftRightPopUpMenuItems(TreeListColumnMenu menu)
        {
            if (menu?.Column == null)
            {
                return;
            }

            var fixNone = "Caption_MenuItem_NotFixed".Translate();
            var fixLeft = "Caption_MenuItem_LeftFixed".Translate();
            var fixRight = "Caption_MenuItem_RightFixed".Translate();

            var imgNone = Resources.Fixed_Column_None;
            var imgLeft = Resources.Fixed_Column_Left;
            var imgRight = Resources.Fixed_Column_Right;

            menu.Items.Add(CreateCheckItem(fixNone, menu.Column, FixedStyle.None, imgNone, true));
            menu.Items.Add(CreateCheckItem(fixLeft, menu.Column, FixedStyle.Left, imgLeft, false));
            menu.Items.Add(CreateCheckItem(fixRight, menu.Column, FixedStyle.Right, imgRight, false));
        }

        /// <summary>
        /// With counting on, the first call for a tree list records depth 0, hooks Disposed and
        /// saves. Each further call only raises the depth, so three nested calls leave depth 2 and
        /// a single snapshot.
        /// </summary>
        void ITreeListHelper.SaveState()
        {
            if (fUseLock)
            {
                if (fTreeListLocks.ContainsKey(fTreeList))
                {
                    fTreeListLocks[fTreeList]++;
                    return;
                }
                fTreeListLocks.Add(fTreeList, 0);
                fTreeList.Disposed += TreeList_Disposed;
            }
            SaveStateCore();
        }

        /// <summary>
        /// Saves straight into the strategy and writes it to the stream, ignoring the nesting
        /// counter.
        /// </summary>
        void ITreeListHelper.SaveSateToStream(Stream stream)
        {
            SaveStateCore();
            fSaveNodeState.Serialize(stream);
        }

        /// <summary>
        /// Reads an object of the current strategy's runtime type. On success it replaces the
        /// strategy and restores with focus, again ignoring the counter; a null result leaves the
        /// current state in place.
        /// </summary>
        void ITreeListHelper.LoadStateFromStream(Stream stream)
        {
            var result = stream.Deserialize(fSaveNodeState.GetType());
            if (result != null)
            {
                fSaveNodeState = result as ITreeListSaveNodeState;
                LoadStateCore(setFocus: true);
            }
        }

        void ITreeListHelper.LoadState()
        {
            LoadState(setFocus: true);
        }

        void ITreeListHelper.LoadState(object objectToExpand)
        {
            LoadState(setFocus: true, objectToExpand: objectToExpand);
        }

        /// <summary>
        /// A given node overrides the saved focus before restoring. The by-data strategy also makes
        /// it the only selected node.
        /// </summary>
        void ITreeListHelper.LoadState(TreeListNode nodeToFocus)
        {
            if (nodeToFocus != null)
            {
                fSaveNodeState.SetFocusedNode(nodeToFocus);
            }
            LoadState(setFocus: true);
        }

        void ITreeListHelper.LoadState(bool setFocus)
        {
            LoadState(setFocus);
        }

        /// <summary>
        /// Mirrors SaveState: with no entry for the tree list nothing is restored, and a positive
        /// depth is lowered by one before returning. At depth 0 the entry and the Disposed hook are
        /// removed and state is restored, so after three nested saves the third LoadState is the
        /// one that restores.
        /// </summary>
        private void LoadState(bool setFocus, object objectToExpand = null)
        {
            if (fUseLock)
            {
                if (fTreeList == null || !fTreeListLocks.ContainsKey(fTreeList))
                {
                    return;
                }
                if (fTreeListLocks[fTreeList] > 0)
                {
                    fTreeListLocks[fTreeList]--;
                    return;
                }
                fTreeListLocks.Remove(fTreeList);
                fTreeList.Disposed -= TreeList_Disposed;
            }
            LoadStateCore(setFocus, objectToExpand);
        }

        /// <summary>
        /// Expansion is rebuilt from a fully collapsed tree inside BeginLoadState/EndLoadState, and
        /// the finally makes EndLoadState run even when a strategy call throws. Focus is restored
        /// after expansion so the focused node is reachable. The top row comes next, then the
        /// selection, which is cleared first so only saved nodes end up selected.
        /// </summary>
        private void LoadStateCore(bool setFocus, object objectToExpand = null)
        {
            TreeListNode focusedNode = null;
            try
            {
                fTreeList.BeginLoadState();
                fTreeList.CollapseAll();
                fSaveNodeState.LoadExpanded(fTreeList);
                if (objectToExpand != null)
                {
                    fSaveNodeState.ExpandNodeByObject(fTreeList, objectToExpand);
                }
            }
            finally
            {
                fTreeList.EndLoadState();
            }

            if (setFocus)
            {
                focusedNode = fSaveNodeState.LoadFocusedNode(fTreeList);
            }

            fSaveNodeState.LoadTopVisibleNodeIndex(fTreeList);

            fTreeList.Selection.Clear();
            fSaveNodeState.LoadSelected(fTreeList);
            // When restoring with focus and no saved selection matched, the restored focused node
            // becomes selected. If no node was found, the first node is focused instead.
            if (setFocus)
            {
                if (fTreeList.Selection.Count == 0)
                {
                    if (focusedNode != null && fTreeList.FocusedNode != null)
                    {
                        fTreeList.Selection.Add(focusedNode);
                    }
                    else
                    {
                        fTreeList.MoveFirst();
                    }
                }
            }
        }

        /// <summary>
        /// Captures focus, selection, expansion and top row from the bound tree list into the
        /// strategy, which holds them until the next load.
        /// </summary>
        private void SaveStateCore()
        {

            fSaveNodeState.SaveFocusedNode(fTreeList);
            fSaveNodeState.SaveSelected(fTreeList);
            fSaveNodeState.SaveExpanded(fTreeList);
            fSaveNodeState.SaveTopVisibleNodeIndex(fTreeList);
        }

        /// <summary>
        /// Drops the pending counter of a disposed tree list, since no restore can follow and the
        /// static dictionary would otherwise keep referencing it.
        /// </summary>
        private void TreeList_Disposed(object sender, EventArgs e)
        {
            if (sender is FentavexTreeList treeList && fTreeListLocks.ContainsKey(treeList))
            {
                fTreeListLocks.Remove(treeList);
            }
        }

        /// <summary>
        /// The item starts checked when the column's Fixed value equals the style this item sets.
        /// beginGroup draws a separator before the first item.
        /// </summary>
        private DevExpress.Utils.Menu.DXMenuItem CreateCheckItem(string caption, TreeListColumn column, FixedStyle style, Image image, bool beginGroup)
        {
            var item = new DXMenuCheckItem(caption, column.Fixed == style, image, OnFixedClick);
            if (beginGroup)
            {
                item.BeginGroup = true;
            }
            item.Tag = new MenuInfo(column, style);
            return item;
        }

        /// <summary>
        /// Applies the style stored in the clicked item's Tag to its column. Other senders and
        /// other tags are ignored.
        /// </summary>
        private void OnFixedClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem item)
            {
                var info = item.Tag as MenuInfo;
                if (info != null)
                {
                    info.Column.Fixed = info.Style;
                }
            }
        }

        /// <summary>
        /// Walks up from parentNode, testing the node itself and then each ancestor. True means the
        /// node or any of its ancestors is in the collection; a null start returns false.
        /// </summary>
        private bool IsParentInCollection(IEnumerable<TreeListNode> collection, TreeListNode parentNode)
        {
            if (parentNode == null)
            {
                return false;
            }
            else
            {
                return collection.Contains(parentNode) ? true : IsParentInCollection(collection, parentNode.ParentNode);
            }
        }

        /// <summary>
        /// Copies the selection into a new list, so the result does not follow later selection
        /// changes.
        /// </summary>
        private List<TreeListNode> GetSelectedTreeListNodes(TreeListMultiSelection selection)
        {
            List<TreeListNode> result = new List<TreeListNode>(selection.Count);
            result.AddRange(selection);
            return result;
        }

        private void GetAllChildNodes(IFentavexTreeListNode fentavexNode, ICollection<IFentavexTreeListNode> collection)
        {
            collection.Add(fentavexNode);
            if (!fentavexNode.HasChildren)
            {
                return;
            }

            foreach (var childNode in fentavexNode.Nodes)
            {
                GetAllChildNodes(childNode, collection);
            }
        }

        /// <summary>
        /// Same pre-order walk as the interface-node overload, over DevExpress nodes.
        /// </summary>
        private void GetAllChildNodes(TreeListNode node, ICollection<TreeListNode> collection)
        {
            collection.Add(node);
            if (!node.HasChildren)
            {
                return;
            }

            foreach (TreeListNode childNode in node.Nodes)
            {
                GetAllChildNodes(childNode, collection);
            }
        }
    }
}
