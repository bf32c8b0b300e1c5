/*
 * Wraps a DevExpress TreeListNode behind IFentavexTreeListNode and forwards the id, child state,
 * expanded state and owning tree list to the wrapped node.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Interfaces.Utils;

namespace Fentavex.TypicalManager.Client.Utils
{
    public sealed class FentavexTreeListNode : IFentavexTreeListNode
    {
        public FentavexTreeListNode(TreeListNode treeListNode) => TreeListNode = treeListNode;

        public TreeListNode TreeListNode { get; }

        int IFentavexTreeListNode.Id => TreeListNode.Id;

        bool IFentavexTreeListNode.HasChildren => TreeListNode.HasChildren;

        bool IFentavexTreeListNode.Expanded => TreeListNode.Expanded;

        IEnumerable<IFentavexTreeListNode> IFentavexTreeListNode.Nodes
        {
            get
            {
                // Each read builds a new list of new wrappers, so two reads never return the same
                // objects, and a returned list does not follow later changes to the tree.
                var result = new List<IFentavexTreeListNode>();

                foreach (TreeListNode node in TreeListNode.Nodes)
                {
                    result.Add(new FentavexTreeListNode(node));
                }

                return result;
            }
        }

        TreeList IFentavexTreeListNode.TreeList => TreeListNode.TreeList;
    }
}
