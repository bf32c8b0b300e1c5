using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Definition for cutom tree list
    /// </summary>
    /// <remarks>use only for node based TreeList</remarks>
    public interface IFentavexTreeList
    {
		/// <summary>
		/// Columns of the tree list.
		/// </summary>
		TreeListColumnCollection Columns { get; }
		/// <summary>
		/// Root-level nodes of the tree.
		/// </summary>
		TreeListNodes Nodes { get; }

		/// <summary>
		/// Raised when a column cell's display text can be customised.
		/// </summary>
		event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		/// <summary>
		/// Raised when a mouse button is released over the tree.
		/// </summary>
		event MouseEventHandler MouseUp;
		/// <summary>
		/// Raised when a column filter changes.
		/// </summary>
		event EventHandler ColumnFilterChanged;
		/// <summary>
		/// Raised when a node cell requests a custom editor.
		/// </summary>
		event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

        /// <summary>
        /// Visibility of the tree list.
        /// </summary>
        bool Visible { get; }
		/// <summary>
		/// Iterator for walking the nodes of the tree.
		/// </summary>
		TreeListNodesIterator NodesIterator { get; }
		/// <summary>
		/// Tooltip controller used by the tree list.
		/// </summary>
		ToolTipController ToolTipController { get; }
        /// <summary>
        /// True while a cell editor is open.
        /// </summary>
        bool IsEditing { get; }
        /// <summary>
        /// Row height of the column header panel, in pixels.
        /// </summary>
        int ColumnPanelRowHeight { get; set; }

        /// <summary>
        /// Retrieves the data record of interest
        /// </summary>
        /// <param name="node"></param>
        /// <returns>The corresponding data record</returns>
        object GetDataRecordByNode(TreeListNode node);

        /// <summary>
        /// Calculates the hit information on a given point
        /// </summary>
        /// <param name="point"></param>
        /// <returns>The corresponding tree list hit info</returns>
        TreeListHitInfo CalcHitInfo(Point point);

        /// <summary>
        /// Gets the row for a given row handle.
        /// </summary>
        /// <param name="rowHandle"></param>
        object GetRow(int rowHandle);

        /// <summary>
        /// Gets the focused row.
        /// </summary>
        /// <returns>object.</returns>
        object GetFocusedRow();

        /// <summary>
        /// Refres a specifc cell in the tree
        /// </summary>
        /// <param name="treeListNode"></param>
        /// <param name="treeListColumn"></param>
        void RefreshCell(TreeListNode treeListNode, TreeListColumn treeListColumn);

        /// <summary>
        /// Refreshes data source
        /// </summary>
        void RefreshDataSource();

        /// <summary>
        /// Starts collections sorting
        /// </summary>
        void BeginSort();
        
        /// <summary>
        /// Ends collection sorting
        /// </summary>
        void EndSort();
    }
}
