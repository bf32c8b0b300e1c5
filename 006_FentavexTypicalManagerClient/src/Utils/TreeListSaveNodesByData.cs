/*
 * Remembers tree list state by the data behind each node rather than by node objects, so state can
 * be restored after the nodes are rebuilt from the same data. Each node's data record becomes a
 * key tuple: an entity gives an empty string, -1 and its global id. A VisitorFolder gives its type
 * id, its type and its parent's global id (Guid.Empty without a parent), and any other record
 * gives null. Save methods fill the key lists and fields from a tree list, and load methods walk
 * every node, applying state wherever the keys compare equal by value.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class TreeListSaveNodesByData : ITreeListSaveNodeState
    {
        /// <summary>
        /// Expands each visited node whose data key is in the saved list of expanded keys.
        /// </summary>
        public class ExpandTreeListOperation : TreeListOperation
        {
            #region Private Fields

            private readonly LinkedList<Tuple<string, int, Guid>> fExpandedNodeKeys;

            #endregion Private Fields

            #region Public Constructors

            public ExpandTreeListOperation(LinkedList<Tuple<string, int, Guid>> expandedNodeKeys)
            {
                fExpandedNodeKeys = expandedNodeKeys;
            }

            #endregion Public Constructors

            #region Public Properties

            public override bool NeedsFullIteration => false;

            #endregion Public Properties

            #region Public Methods

            public override void Execute(TreeListNode node)
            {
                var key = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
                if (fExpandedNodeKeys.Contains(key))
                {
                    node.Expanded = true;
                }
            }

            #endregion Public Methods
        }

        #region Properties

        /// <summary>
        /// Keys of nodes that were expanded and had children. The linked list keeps insertion
        /// order, and Contains is a linear scan.
        /// </summary>
        public LinkedList<Tuple<string, int, Guid>> ExpandedNodeKeys { get; }

        public LinkedList<Tuple<string, int, Guid>> SelectedNodeKeys { get; }

        public Tuple<string, int, Guid> FocusedNode { get; set; }

        public int TopIndex { get; set; }

        #endregion Properties

        #region Constructors

        internal TreeListSaveNodesByData()
        {
            ExpandedNodeKeys = new LinkedList<Tuple<string, int, Guid>>();
            SelectedNodeKeys = new LinkedList<Tuple<string, int, Guid>>();
        }

        #endregion Constructors

        /// <summary>
        /// Keys are appended without clearing earlier ones, so a node expanded at any save since
        /// this strategy was created is expanded again on load. Duplicate keys are skipped.
        /// </summary>
        void ITreeListSaveNodeState.SaveExpanded(FentavexTreeList treeList)
        {
            treeList.NodesIterator.DoOperation(node =>
            {
                if (!node.Expanded || !node.HasChildren)
                {
                    return;
                }

                var key = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
                if (!ExpandedNodeKeys.Contains(key))
                {
                    ExpandedNodeKeys.AddLast(key);
                }
            });
        }

        /// <summary>
        /// Skips the full traversal when nothing was saved.
        /// </summary>
        void ITreeListSaveNodeState.LoadExpanded(FentavexTreeList treeList)
        {
            if (ExpandedNodeKeys.Count > 0)
            {
                treeList.NodesIterator.DoOperation(new ExpandTreeListOperation(ExpandedNodeKeys));
            }
        }

        /// <summary>
        /// Replaces the previous selection. Nodes detached from a tree list, and records that yield
        /// no key, are left out.
        /// </summary>
        void ITreeListSaveNodeState.SaveSelected(FentavexTreeList treeList)
        {
            SelectedNodeKeys.Clear();
            if (treeList.Selection == null)
            {
                return;
            }

            foreach (TreeListNode selectedNode in treeList.Selection)
            {
                if (selectedNode.TreeList != null)
                {
                    var key = GetNodeKey_ByData(selectedNode.TreeList.GetDataRecordByNode(selectedNode));
                    if (key != null && !SelectedNodeKeys.Contains(key))
                    {
                        SelectedNodeKeys.AddLast(key);
                    }
                }
            }
        }

        /// <summary>
        /// Only adds to the selection; the caller clears it first.
        /// </summary>
        void ITreeListSaveNodeState.LoadSelected(FentavexTreeList treeList)
        {
            if (SelectedNodeKeys.Count == 0)
            {
                return;
            }

            treeList.NodesIterator.DoOperation(node =>
            {
                var key = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
                if (key != null)
                {
                    if (SelectedNodeKeys.Contains(key))
                    {
                        treeList.Selection.Add(node);
                    }
                }
            });
        }

        /// <summary>
        /// Makes the given node both the saved focus and the only saved selection, so restoring
        /// focuses and selects just that node.
        /// </summary>
        void ITreeListSaveNodeState.SetFocusedNode(TreeListNode treeListNode)
        {
            if (treeListNode?.TreeList != null)
            {
                FocusedNode = GetNodeKey_ByData(treeListNode.TreeList.GetDataRecordByNode(treeListNode));
                SelectedNodeKeys.Clear();
                SelectedNodeKeys.AddFirst(FocusedNode);
            }
        }

        void ITreeListSaveNodeState.SaveFocusedNode(FentavexTreeList treeList)
        {
            FocusedNode = GetNodeKey_ByData(treeList.GetDataRecordByNode(treeList.FocusedNode));
        }

        /// <summary>
        /// The first node in iteration order whose key matches becomes focused, and the found flag
        /// ignores later matches. With no saved key or no match, the tree list's focus is left
        /// unchanged and returned.
        /// </summary>
        TreeListNode ITreeListSaveNodeState.LoadFocusedNode(FentavexTreeList treeList)
        {
            var found = false;

            var focusedNode = treeList.FocusedNode;
            treeList.NodesIterator.DoOperation(node =>
            {
                if (!found)
                {
                    if (FocusedNode != null)
                    {
                        var key = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
                        if (key != null)
                        {
                            if (key.Equals(FocusedNode))
                            {
                                focusedNode = node;
                                treeList.FocusedNode = focusedNode;
                                found = true;
                            }
                        }
                    }
                }
            });

            return found ? focusedNode : treeList.FocusedNode;
        }

        /// <summary>
        /// Expands every node whose key equals the target's, not only the first. A target that
        /// yields no key matches nothing, because Equals(null) is false.
        /// </summary>
        void ITreeListSaveNodeState.ExpandNodeByObject(FentavexTreeList treeList, object target)
        {
            if (target == null)
            {
                return;
            }

            var targetKey = GetNodeKey_ByData(target);
            treeList.NodesIterator.DoOperation(node =>
            {
                var key = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
                if (key != null)
                {
                    if (key.Equals(targetKey))
                    {
                        node.Expanded = true;
                    }
                }
            });
        }

        /// <summary>
        /// For example, a folder with TypeId "X", type value 3 and no parent gives ("X", 3,
        /// Guid.Empty).
        /// </summary>
        private static Tuple<string, int, Guid> GetNodeKey_ByData(object node)
        {
            if (node is IEntityBase entity)
            {
                return new Tuple<string, int, Guid>(string.Empty, -1, entity.GetGlobalId());
            }
            else if (node is VisitorFolder folder)
            {
                return new Tuple<string, int, Guid>(folder.TypeId, (int)folder.Type, folder.Parent?.GetGlobalId() ?? Guid.Empty);
            }

            return null;
        }

        /// <summary>
        /// Negative indexes are stored as 0, so a restore never sets a negative top index.
        /// </summary>
        void ITreeListSaveNodeState.SaveTopVisibleNodeIndex(FentavexTreeList treeList)
        {
            TopIndex = treeList.TopVisibleNodeIndex;

            if (TopIndex < 0)
            {
                TopIndex = 0;
            }
        }

        /// <summary>
        /// Restored exactly as saved. The caller rebuilds expansion first, so the index refers to
        /// the restored layout.
        /// </summary>
        void ITreeListSaveNodeState.LoadTopVisibleNodeIndex(FentavexTreeList treeList)
        {
            treeList.TopVisibleNodeIndex = TopIndex;
        }
    }
}
