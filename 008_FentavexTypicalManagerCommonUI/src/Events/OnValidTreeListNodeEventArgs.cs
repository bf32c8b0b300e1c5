/*
 * Reports a tree node together with the columns changed on it, computes those columns' field names
 * once, and looks up the node's bound data record on each read of NodeData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public class OnValidTreeListNodeEventArgs : EventArgs
	{
		public OnValidTreeListNodeEventArgs(TreeListNode node, List<TreeListColumn> changedColumns)
		{
			Node = node;
			ChangedColumns = changedColumns;

			// The field names are copied into a list once, at construction; a null changedColumns
			// list makes Select throw here.
			ChangedColumnFieldNames = ChangedColumns.Select(x => x.FieldName).ToList();
		}

		public TreeListNode Node { get; }
		public IReadOnlyCollection<TreeListColumn> ChangedColumns { get; }
		/// <summary>
		/// Changed Column FieldNames by node
		/// </summary>
		public IEnumerable<string> ChangedColumnFieldNames { get; }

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
