/*
 * Cancelable arguments naming the tree node and column whose editor is about to open; setting
 * ReadOnly also marks the arguments as handled.
 */
using System.ComponentModel;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public class BeforeShowingTreeEditorEventArgs : CancelEventArgs
	{
		public BeforeShowingTreeEditorEventArgs(TreeListNode node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public TreeListNode Node { get; }

		public TreeListColumn Column { get; }

		private bool fReadOnly;

		public bool ReadOnly
		{
			get => fReadOnly;
			set
			{
				fReadOnly = value;
				// Any assignment flips Handled, even assigning false, so callers can tell an
				// explicit choice from the default.
				Handled = true;
			}
		}

		public bool Handled { get; private set; }

		public object NodeData
		{
			get
			{
				if (Node != null && Node.TreeList != null)
				{
					return Node.TreeList.GetDataRecordByNode(Node);
				}

				return null;
			}
		}
	}
}
