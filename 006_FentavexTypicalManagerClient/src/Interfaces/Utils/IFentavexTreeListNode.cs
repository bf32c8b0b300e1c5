/*
 * Wraps a DevExpress TreeListNode behind an interface that exposes its id, child and expansion
 * state, its child nodes as further wrappers, and its owning TreeList.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface IFentavexTreeListNode
    {
        TreeListNode TreeListNode { get; }

        int Id { get; }

        bool HasChildren { get; }

        bool Expanded { get; }

        IEnumerable<IFentavexTreeListNode> Nodes { get; }

        TreeList TreeList { get; }
    }
}
