/*
 * Adds the node's bound data record to the tree library's node arguments, and a settable image key
 * for unbound image requests.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	/// <summary>
	/// Adds the actual node data.
	/// </summary>
	public class TreeListNodeEventArgs : NodeEventArgs
	{
		public TreeListNodeEventArgs(TreeListNode node) : base(node)
		{
			// A null node leaves NodeData null instead of throwing.
			if (node != null)
			{
				NodeData = node.TreeList.GetDataRecordByNode(node);
			}
		}

		public object NodeData { get; }
	}

	public class UnboundImageEventArgs : TreeListNodeEventArgs
	{
		public UnboundImageEventArgs(TreeListNode node) : base(node)
		{

		}

		public string ImageKey { get; set; }
	}
}
