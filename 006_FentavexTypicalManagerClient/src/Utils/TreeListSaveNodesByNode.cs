/*
 * Records a tree list's view state and later applies it again: expanded nodes, selection, focused
 * node and top visible row. Each node is stored as a path of child indexes that starts at the
 * root. Each Save method overwrites its own field, and the matching Load method follows the stored
 * paths through the current nodes. Nodes are matched by position, not by data record, so after an
 * insert or a reorder a path reaches whatever node now sits at those positions.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class TreeListSaveNodesByNode : ITreeListSaveNodeState
    {
        private readonly List<TreeListNodeIndexMapping> fExpandedNodes = new List<TreeListNodeIndexMapping>();
        private readonly List<TreeListNodeIndexMapping> fSelectedNodes = new List<TreeListNodeIndexMapping>();
        /// <summary>
        /// Stays null until SaveFocusedNode or SetFocusedNode runs. While it is null,
        /// LoadFocusedNode finds nothing and assigns null as the focused node.
        /// </summary>
        private TreeListNodeIndexMapping fFocusedNode;
        private int fTopIndex;

        /// <summary>
        /// Entries from earlier calls are cleared first, so only the current expanded paths are
        /// expanded again on load.
        /// </summary>
        public void SaveExpanded(FentavexTreeList treeList)
        {
            fExpandedNodes.Clear();
            treeList.NodesIterator.DoOperation(node =>
            {
                // A node counts only if it has children, so an Expanded flag on a leaf is never
                // recorded.
                if (node.HasChildren && node.Expanded)
                {
                    fExpandedNodes.Add(new TreeListNodeIndexMapping(node));
                }
            });
        }

        public void LoadExpanded(FentavexTreeList treeList)
        {
            foreach (var expandedNode in fExpandedNodes)
            {
                // When only part of a path still resolves, FindNode returns the deepest visible
                // node it reached, and that ancestor is expanded in place of the saved node.
                var node = FindNode(treeList, expandedNode);

                if (node != null)
                {
                    node.Expanded = true;
                }
            }
        }

        public void SaveSelected(FentavexTreeList treeList)
        {
            fSelectedNodes.Clear();

            // With no selection collection, the saved list stays empty after the Clear above.
            if (treeList.Selection == null)
            {
                return;
            }

            foreach (TreeListNode selectedNode in treeList.Selection)
            {
                fSelectedNodes.Add(new TreeListNodeIndexMapping(selectedNode));
            }
        }

        public void LoadSelected(FentavexTreeList treeList)
        {
            if (fSelectedNodes != null)
            {
                // The current selection is not cleared first, so each saved node is added to
                // whatever is already selected.
                foreach (var selectedNode in fSelectedNodes)
                {
                    var node = FindNode(treeList, selectedNode);

                    if (node != null)
                    {
                        var dataRecord = treeList.GetDataRecordByNode(node);

                        // A VisitorFolder record is added only when ShowFolder is set and the node
                        // is not already selected. Any other record is added without that check.
                        if (dataRecord is TreeView.Visitors.VisitorFolder)
                        {
                            if (((TreeView.Visitors.VisitorFolder)dataRecord).ShowFolder && !treeList.Selection.Contains(node))
                            {
                                treeList.Selection.Add(node);
                            }
                        }
                        else
                        {
                            treeList.Selection.Add(node);
                        }
                    }
                }
            }
        }

        public void SetFocusedNode(TreeListNode treeListNode)
        {
            if (treeListNode != null)
            {
                fFocusedNode = new TreeListNodeIndexMapping(treeListNode);
                // Replaces the saved selection with this one path, so the next LoadSelected
                // selects only this node. A null argument leaves all saved state unchanged.
                fSelectedNodes.Clear();
                fSelectedNodes.Add(fFocusedNode);
            }
        }

        public void SaveFocusedNode(FentavexTreeList treeList)
        {
            // Skips a focused node with no TreeList, because GetIndexMapping reads TreeList.Nodes
            // once it reaches the root.
            if (treeList.FocusedNode != null && treeList.FocusedNode.TreeList != null)
            {
                fFocusedNode = new TreeListNodeIndexMapping(treeList.FocusedNode);
            }
        }

        public TreeListNode LoadFocusedNode(FentavexTreeList treeList)
        {
            var foundNode = FindNode(treeList, fFocusedNode);
            treeList.FocusedNode = foundNode;

            return foundNode;
        }

        private TreeListNode FindNode(FentavexTreeList treeList, TreeListNodeIndexMapping mappedNode) =>
                                      FindNodeByIndexMapping(treeList.Nodes, 0, null, mappedNode);

        /// <summary>
        /// Follows one index per level, descending only into a child whose index is in range and
        /// which is Visible. For example, path [2,0,3] goes to root node 2, then its child 0, then
        /// that node's child 3. If child 3 is missing or hidden, the node at [2,0] is returned. If
        /// the root index fails, the result is null.
        /// </summary>
        private TreeListNode FindNodeByIndexMapping(TreeListNodes nodes, int level, TreeListNode foundNode,
                                                    TreeListNodeIndexMapping mappedNode)
        {
            if (mappedNode == null || level >= mappedNode.IndexMapping.Count)
            {
                return foundNode;
            }

            var index = mappedNode.IndexMapping[level];

            if (nodes.Count > index && index >= 0)
            {
                var node = nodes[index];

                if (node.Visible)
                {
                    foundNode = node;

                    return FindNodeByIndexMapping(foundNode.Nodes, level + 1, foundNode, mappedNode);
                }
            }

            return foundNode;
        }

        public void ExpandNodeByObject(FentavexTreeList treeList, object target) =>
            treeList.NodesIterator.DoOperation(node =>
            {
                // The data record and target are compared by reference, and every node whose
                // record matches is expanded.
                if (target == treeList.GetDataRecordByNode(node))
                {
                    node.Expanded = true;
                }
            });

        public void SaveTopVisibleNodeIndex(FentavexTreeList treeList)
        {
            fTopIndex = treeList.TopVisibleNodeIndex;

            // A negative index is clamped, so -1 is stored as 0.
            if (fTopIndex < 0)
            {
                fTopIndex = 0;
            }
        }

        public void LoadTopVisibleNodeIndex(FentavexTreeList treeList) => treeList.TopVisibleNodeIndex = fTopIndex;

        private class TreeListNodeIndexMapping
        {
            private readonly List<int> fIndexMapping;

            internal TreeListNodeIndexMapping(TreeListNode node) => fIndexMapping = GetIndexMapping(node);

            internal IReadOnlyList<int> IndexMapping => fIndexMapping;

            /// <summary>
            /// Walks up from the node and adds its index among its parent's children at each step,
            /// then its index among the tree's root nodes, then reverses the list. Example: child 2
            /// of child 0 of root node 1 collects [2,0,1] and returns [1,0,2].
            /// </summary>
            private static List<int> GetIndexMapping(TreeListNode node)
            {
                var indexMapping = new List<int>();

                while (node.ParentNode != null)
                {
                    indexMapping.Add(node.ParentNode.Nodes.IndexOf(node));
                    node = node.ParentNode;
                }

                indexMapping.Add(node.TreeList.Nodes.IndexOf(node));
                indexMapping.Reverse();

                return indexMapping;
            }
        }
    }
}
