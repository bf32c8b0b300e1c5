/*
 * Saves and restores the expanded, selected and focused nodes of a DevExpress TreeList, and its
 * scroll position, so the tree can be put back as it was after it is rebuilt. Nodes are remembered
 * by the Guid of their ElectricalBase data record rather than by node object, so new nodes for the
 * same records can be matched. SaveState must run before LoadState. LoadState collapses
 * everything, re-expands the saved keys, refocuses, reselects, and then scrolls the focused node
 * back to its old offset from the top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using Fentavex.TypicalManager.Api.Electrical;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

public class TreeListHelper
{
    private readonly TreeList fTreeList;
    private readonly ISaveTreeListNodeState fSaveNodeState;
    private int fTopIndex;

    public TreeListHelper(TreeList treeList)
    {
        fTreeList = treeList;
        fSaveNodeState = new TreeListSaveNodesByData();
    }

    public void SaveState()
    {
        fSaveNodeState.SaveFocusedNode(fTreeList);
        fSaveNodeState.SaveSelected(fTreeList);
        fSaveNodeState.SaveExpanded(fTreeList);
        // Stores the focused node's distance from the top visible row, clamped to zero; for
        // example, a focused node at visible index 12 with the top at 8 stores 4.
        fTopIndex = fTreeList.GetVisibleIndexByNode(fTreeList.FocusedNode) - fTreeList.TopVisibleNodeIndex;
        if (fTopIndex < 0) fTopIndex = 0;
    }

    public void LoadState()
    {
        try
        {
            fTreeList.BeginUpdate();
            // Collapsing first means only nodes whose keys were saved end up expanded.
            fTreeList.CollapseAll();
            fSaveNodeState.LoadExpanded(fTreeList);
            var tmpFocusedNode = fSaveNodeState.LoadFocusedNode(fTreeList);

            fTreeList.Selection.Clear();
            fSaveNodeState.LoadSelected(fTreeList);
            // When no saved selection matched, the restored focused node is selected; if focus was
            // not restored or no node is focused, focus moves to the first node instead.
            if (fTreeList.Selection.Count == 0)
            {
                if (tmpFocusedNode != null && fTreeList.FocusedNode != null)
                    fTreeList.Selection.Add(fTreeList.FocusedNode);
                else if (tmpFocusedNode == null || fTreeList.FocusedNode == null) fTreeList.MoveFirst();
            }
        }
        finally
        {
            // This runs even if restoring throws; a focused node now at visible index 20 with a
            // saved offset of 4 puts row 16 at the top.
            fTreeList.TopVisibleNodeIndex = fTreeList.GetVisibleIndexByNode(fTreeList.FocusedNode) - fTopIndex;
            fTreeList.EndUpdate();
        }
    }

    /// <summary>
    /// Walks up from the given node through its ancestors and returns true as soon as one of them
    /// is selected.
    /// </summary>
    public static bool IsParentInSelection(TreeListMultiSelection selection, TreeListNode parentNode)
    {
        if (parentNode == null)
            return false;

        return selection.Contains(parentNode) || IsParentInSelection(selection, parentNode.ParentNode);
    }

    public static List<TreeListNode> GetSelectedTreeListNodes(TreeListMultiSelection selection)
    {
        var nodes = new List<TreeListNode>(selection.Count);
        foreach (TreeListNode node in selection)
            nodes.Add(node);

        return nodes;
    }
}

/// <summary>
/// Remembers node state as Guids taken from each node's data record, kept in linked lists.
/// </summary>
internal class TreeListSaveNodesByData : ISaveTreeListNodeState
{
    internal TreeListSaveNodesByData()
    {
        ExpandedNodeKeys = new LinkedList<Guid>();
        SelectedNodeKeys = new LinkedList<Guid>();
    }

    public LinkedList<Guid> ExpandedNodeKeys { get; }

    public LinkedList<Guid> SelectedNodeKeys { get; }

    public Guid FocusedNode { get; set; }

    public int TopIndex { get; set; }

    void ISaveTreeListNodeState.SaveExpanded(TreeList treeList)
    {
        treeList.NodesIterator.DoOperation(node =>
        {
            // Only expanded nodes that have children are recorded; keys from earlier saves are not
            // cleared, and duplicates are skipped.
            if (!node.Expanded || !node.HasChildren)
                return;

            var nodeKey = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
            if (!ExpandedNodeKeys.Contains(nodeKey)) ExpandedNodeKeys.AddLast(nodeKey);
        });
    }


    void ISaveTreeListNodeState.LoadExpanded(TreeList treeList)
    {
        if (ExpandedNodeKeys.Count > 0) treeList.NodesIterator.DoOperation(new ExpandTreeListOperation(ExpandedNodeKeys));
    }

    void ISaveTreeListNodeState.SaveSelected(TreeList treeList)
    {
        // Unlike the expanded keys, the selected keys are rebuilt from scratch on every save.
        SelectedNodeKeys.Clear();
        if (treeList.Selection == null)
            return;

        foreach (TreeListNode selectedNode in treeList.Selection)
            if (selectedNode.TreeList != null)
            {
                var nodeKey = GetNodeKey_ByData(selectedNode.TreeList.GetDataRecordByNode(selectedNode));
                if (!SelectedNodeKeys.Contains(nodeKey)) SelectedNodeKeys.AddLast(nodeKey);
            }
    }

    void ISaveTreeListNodeState.LoadSelected(TreeList treeList)
    {
        if (SelectedNodeKeys.Count == 0)
            return;

        treeList.NodesIterator.DoOperation(node =>
        {
            var nodeKey = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
            if (SelectedNodeKeys.Contains(nodeKey)) treeList.Selection.Add(node);
        });
    }

    void ISaveTreeListNodeState.SaveFocusedNode(TreeList treeList)
    {
        FocusedNode = GetNodeKey_ByData(treeList.GetDataRecordByNode(treeList.FocusedNode));
    }

    TreeListNode ISaveTreeListNodeState.LoadFocusedNode(TreeList treeList)
    {
        // Scans the nodes for the first one whose key equals the saved focus key and focuses it,
        // ignoring later matches. If none matches, focus is left unchanged and the previously
        // focused node is returned.
        var found = false;
        TreeListNode focusedNode = null;
        var currentFocusedNode = treeList.FocusedNode;

        treeList.NodesIterator.DoOperation(node =>
        {
            if (!found)
            {
                var tmpFocusedNodeKey = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
                if (tmpFocusedNodeKey.Equals(FocusedNode))
                {
                    focusedNode = node;
                    treeList.FocusedNode = focusedNode;
                    found = true;
                }
            }
        });

        if (found) return focusedNode;

        return currentFocusedNode;
    }

    private static Guid GetNodeKey_ByData(object node)
    {
        // Records that are not ElectricalBase get a fresh random Guid on every call, so such nodes
        // never match a saved key.
        return node is ElectricalBase ? ((ElectricalBase)node).Guid : Guid.NewGuid();
    }

    public class ExpandTreeListOperation : TreeListOperation
    {
        private readonly LinkedList<Guid> fExpandedNodeKeys;

        public ExpandTreeListOperation(LinkedList<Guid> expandedNodeKeys)
        {
            fExpandedNodeKeys = expandedNodeKeys;
        }

        public override void Execute(TreeListNode node)
        {
            var nodeKey = GetNodeKey_ByData(node.TreeList.GetDataRecordByNode(node));
            // Nodes whose keys were not saved keep the collapsed state that LoadState set.
            if (fExpandedNodeKeys.Contains(nodeKey)) node.Expanded = true;
        }

        public override bool NeedsFullIteration => false;
    }
}
