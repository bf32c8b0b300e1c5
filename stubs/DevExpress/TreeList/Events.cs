// Stand-in for DevExpress XtraTreeList events, hit info, handler, data, menus and localization (DevExpress.XtraTreeList
// and .Handler, .Data, .Menu, .Localization, .Painter): the event arguments the code handles and the virtual-mode infos.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// Each event argument class here only holds the values passed to its constructor and flags
	/// such as Handled, CanExpand, Valid and Allow, which start at the defaults shown. The handler
	/// creates a NodeDraggingState only for TreeListState.NodeDragging and a plain
	/// TreeListControlState for every other state. The data classes rebuild their record list from
	/// the tree's nodes each time it is read.
	/// </summary>
	public enum DragInsertPosition { None, AsChildNode, Before, After, AsChild = AsChildNode }
	public enum HitInfoType { None, Empty, Cell, Button, StateImage, SelectImage, Column, ColumnEdge, ColumnPanel, ColumnFilterButton, BehindColumn, RowIndicator, RowIndent, Row, AutoFilterRow, FilterPanel, HScrollBar, VScrollBar, SummaryFooter, NodeCheckBox, CustomizationForm }
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }
	public enum FilterMode { Default, Standard, Smart, Extended, EntireBranch, Matches, ParentBranch }
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }
	public enum DragNodesMode { None, Single, Multiple, Standard = Single, Advanced = Multiple }
	public enum DropNodesMode { Default, Standard, Advanced }
	public enum TreeListState { Regular, Editing, NodeDragging, ColumnDragging, ColumnSizing, Selection, IncrementalSearch, NodePressed }

	public interface IDragNodesProvider
	{
		TreeList TreeList { get; }
		List<TreeListNode> DragNodes { get; }
	}

	public class VirtualTreeGetChildNodesInfo
	{
		public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
		public object Node { get; }
		public IList Children { get; set; }
	}

	public class VirtualTreeGetCellValueInfo
	{
		public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
		public object Node { get; }
		public TreeListColumn Column { get; }
		public object CellData { get; set; }
	}

	public class VirtualTreeSetCellValueInfo
	{
		public VirtualTreeSetCellValueInfo(object oldCellData, object newCellData, object node, TreeListColumn column) { OldCellData = oldCellData; NewCellData = newCellData; Node = node; Column = column; }
		public object OldCellData { get; }
		public object NewCellData { get; }
		public object Node { get; }
		public TreeListColumn Column { get; }
		public bool Cancel { get; set; }
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; }
	}

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
		public TreeListNode OldNode { get; }
	}

	public class BeforeFocusNodeEventArgs : NodeEventArgs
	{
		public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
		public TreeListNode OldNode { get; }
		public bool CanFocus { get; set; } = true;
	}

	public class BeforeExpandEventArgs : NodeEventArgs { public BeforeExpandEventArgs(TreeListNode node) : base(node) { } public bool CanExpand { get; set; } = true; }
	public class BeforeCollapseEventArgs : NodeEventArgs { public BeforeCollapseEventArgs(TreeListNode node) : base(node) { } public bool CanCollapse { get; set; } = true; }
	public class BeforeDragNodeEventArgs : NodeEventArgs { public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { } public bool CanDrag { get; set; } = true; }

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
		public TreeListColumn Column { get; }
		public object Value { get; }
	}

	public class ValidateNodeEventArgs : NodeEventArgs
	{
		public ValidateNodeEventArgs(TreeListNode node) : base(node) { }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; } = "";
	}

	public class InvalidNodeExceptionEventArgs : NodeEventArgs
	{
		public InvalidNodeExceptionEventArgs(Exception exception, string errorText, TreeListNode node) : base(node) { Exception = exception; ErrorText = errorText; }
		public Exception Exception { get; }
		public string ErrorText { get; set; }
		public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.Default;
	}

	public class GetCustomNodeCellEditEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem item) : base(node) { Column = column; RepositoryItem = item; }
		public TreeListColumn Column { get; }
		public RepositoryItem RepositoryItem { get; set; }
	}

	public class CustomColumnDisplayTextEventArgs : NodeEventArgs
	{
		public CustomColumnDisplayTextEventArgs(TreeListColumn column, TreeListNode node, object value, string displayText) : base(node) { Column = column; Value = value; DisplayText = displayText; }
		public TreeListColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public class CustomDrawEventArgs : EventArgs
	{
		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache?.Graphics;
		public Rectangle Bounds { get; }
		public AppearanceObject Appearance { get; }
		public bool Handled { get; set; }
		/// <summary>
		/// DefaultDraw paints nothing in this stub; in DevExpress it draws the element with the
		/// default painter at once, so a handler that calls it and then draws on top gets only its
		/// own drawing here.
		/// </summary>
		public void DefaultDraw() { }
	}

	public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListColumn column, TreeListNode node, BaseEditViewInfo editViewInfo, bool focused)
			: base(cache, bounds, appearance) { Column = column; Node = node; EditViewInfo = editViewInfo; Focused = focused; }
		public TreeListColumn Column { get; }
		public TreeListNode Node { get; }
		public BaseEditViewInfo EditViewInfo { get; }
		public bool Focused { get; }
	}

	public class CustomDrawObjectEventArgs : CustomDrawEventArgs
	{
		public CustomDrawObjectEventArgs(GraphicsCache cache, ObjectInfoArgs info, AppearanceObject appearance) : base(cache, info?.Bounds ?? Rectangle.Empty, appearance) { Info = info; }
		public ObjectInfoArgs Info { get; }
	}

	public class CalcNodeHeightEventArgs : NodeEventArgs
	{
		public CalcNodeHeightEventArgs(TreeListNode node, int nodeHeight) : base(node) { NodeHeight = nodeHeight; }
		public int NodeHeight { get; set; }
	}

	public class CustomRowFilterEventArgs : NodeEventArgs
	{
		public CustomRowFilterEventArgs(TreeListNode node, object row) : base(node) { Row = row; }
		public object Row { get; }
		public bool Visible { get; set; } = true;
		public bool Handled { get; set; }
	}

	public class GetSelectImageEventArgs : NodeEventArgs
	{
		public GetSelectImageEventArgs(TreeListNode node, int imageIndex, bool focused) : base(node) { NodeImageIndex = imageIndex; FocusedNode = focused; }
		public int NodeImageIndex { get; set; }
		public bool FocusedNode { get; }
	}

	public class GetStateImageEventArgs : NodeEventArgs
	{
		public GetStateImageEventArgs(TreeListNode node, int imageIndex) : base(node) { NodeImageIndex = imageIndex; }
		public int NodeImageIndex { get; set; }
	}

	public class CompareNodeValuesEventArgs : EventArgs
	{
		public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, TreeListColumn column, object value1, object value2, ColumnSortOrder sortOrder)
		{ Node1 = node1; Node2 = node2; Column = column; NodeValue1 = value1; NodeValue2 = value2; SortOrder = sortOrder; }
		public TreeListNode Node1 { get; }
		public TreeListNode Node2 { get; }
		public TreeListColumn Column { get; }
		public object NodeValue1 { get; }
		public object NodeValue2 { get; }
		public ColumnSortOrder SortOrder { get; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public class RowClickEventArgs : DXMouseEventArgs
	{
		public RowClickEventArgs(DXMouseEventArgs e, TreeListNode node) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; }
		public TreeListNode Node { get; }
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.XtraTreeList.Menu.TreeListMenu menu, Point point, TreeListHitInfo hitInfo) { Menu = menu; Point = point; HitInfo = hitInfo; }
		public DevExpress.XtraTreeList.Menu.TreeListMenu Menu { get; set; }
		public Point Point { get; }
		public TreeListHitInfo HitInfo { get; }
		public bool Allow { get; set; } = true;
	}

	public class DXDragEventArgs : DragEventArgs
	{
		public DXDragEventArgs(DragEventArgs e, TreeListNode node, TreeListNode targetNode, DragInsertPosition position)
			: base(e.Data, e.KeyState, e.X, e.Y, e.AllowedEffect, e.Effect) { Node = node; TargetNode = targetNode; DragInsertPosition = position; }
		public TreeListNode Node { get; }
		public TreeListNode TargetNode { get; }
		public DragInsertPosition DragInsertPosition { get; }
	}

	public class TreeListHitInfo
	{
		public TreeListNode Node { get; set; }
		public TreeListColumn Column { get; set; }
		public HitInfoType HitInfoType { get; set; }
		public HitInfoType HitTest => HitInfoType;
		public Point HitPoint { get; set; }
		public Rectangle Bounds { get; set; }
		public bool InColumnPanel => HitInfoType == HitInfoType.Column || HitInfoType == HitInfoType.ColumnPanel || HitInfoType == HitInfoType.ColumnEdge || HitInfoType == HitInfoType.BehindColumn;
		public bool InRow => Node != null;
		public bool InRowCell => HitInfoType == HitInfoType.Cell;
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
	public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
	public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);
	public delegate void InvalidNodeExceptionEventHandler(object sender, InvalidNodeExceptionEventArgs e);
	public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
	public delegate void CustomDrawObjectEventHandler(object sender, CustomDrawObjectEventArgs e);
	public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);
	public delegate void CustomRowFilterEventHandler(object sender, CustomRowFilterEventArgs e);
	public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);
	public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
	public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
	public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
	public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);
	public delegate void VirtualTreeGetCellValueEventHandler(object sender, VirtualTreeGetCellValueInfo e);
	public delegate void VirtualTreeSetCellValueEventHandler(object sender, VirtualTreeSetCellValueInfo e);

	public partial class TreeList
	{
		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event BeforeFocusNodeEventHandler BeforeFocusNode;
		public event NodeEventHandler AfterFocusNode, AfterExpand, AfterCollapse, AfterCheckNode;
		public event BeforeExpandEventHandler BeforeExpand;
		public event BeforeCollapseEventHandler BeforeCollapse;
		public event BeforeDragNodeEventHandler BeforeDragNode;
		public event CellValueChangedEventHandler CellValueChanging, CellValueChanged;
		public event ValidateNodeEventHandler ValidateNode;
		public event InvalidNodeExceptionEventHandler InvalidNodeException;
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit, CustomNodeCellEditForEditing;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		public event CustomDrawObjectEventHandler CustomDrawFilterPanel;
		public event CalcNodeHeightEventHandler CalcNodeHeight;
		public event CustomRowFilterEventHandler CustomRowFilter;
		public event GetSelectImageEventHandler GetSelectImage;
		public event GetStateImageEventHandler GetStateImage;
		public event CompareNodeValuesEventHandler CompareNodeValues;
		public event RowClickEventHandler RowClick;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event DragObjectOverEventHandler DragObjectOver;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor, SelectionChanged, ColumnFilterChanged, DataSourceChanged, Load;
		public event KeyEventHandler EditorKeyDown;
		public event VirtualTreeGetChildNodesEventHandler VirtualTreeGetChildNodes;
		public event VirtualTreeGetCellValueEventHandler VirtualTreeGetCellValue;
		public event VirtualTreeSetCellValueEventHandler VirtualTreeSetCellValue;
		protected virtual TreeListHandler CreateHandler() => new TreeListHandler(this);
		internal TreeListHandler Handler => fHandler ?? (fHandler = CreateHandler());
	}
}

namespace DevExpress.XtraTreeList.Handler
{

	public class TreeListControlState
	{
		public TreeListControlState(TreeListHandler handler) { Handler = handler; }
		public TreeListHandler Handler { get; }
		public TreeList TreeList => Handler.TreeList;
		public TreeListData Data => TreeList.Data;
	}

	public class TreeListHandler
	{
		public TreeListHandler(TreeList treeList) { TreeList = treeList; }
		public TreeList TreeList { get; }
		public TreeListState State { get; private set; }
		public TreeListControlState ControlState { get; private set; }
		protected virtual TreeListControlState CreateState(TreeListState state) => state == TreeListState.NodeDragging ? new NodeDraggingState(this) : new TreeListControlState(this);
		internal void SetState(TreeListState state) { State = state; ControlState = CreateState(state); }

		public class NodeDraggingState : TreeListControlState
		{
			public NodeDraggingState(TreeListHandler handler) : base(handler) { }
			/// <summary>
			/// isCopy is ignored in this stub: every dragged node is passed to MoveNode under
			/// destNode and never copied, whereas DevExpress copies the nodes when isCopy is true.
			/// </summary>
			protected virtual void DropNodes(IDragNodesProvider provider, TreeListNode destNode, bool isCopy)
			{
				foreach (var node in provider.DragNodes) TreeList.MoveNode(node, destNode, false);
			}
			protected virtual void OnStartNodesDragging(DragEventArgs drgevent) => Data.DragMaster.StartDrag(TreeList, null, new Point(drgevent.X, drgevent.Y), drgevent.AllowedEffect);
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public class DragMaster
	{
		public object DragObject { get; private set; }
		/// <summary>
		/// Only DragObject is recorded; the preview, start point and allowed effects are ignored
		/// and no drag operation begins in this stub, unlike DevExpress, which starts dragging
		/// here.
		/// </summary>
		public void StartDrag(object dragObject, object preview, Point startPoint, DragDropEffects effects) => DragObject = dragObject;
	}

	public class TreeListData
	{
		internal TreeListData(TreeList treeList) { TreeList = treeList; }
		public TreeList TreeList { get; }
		public DragMaster DragMaster { get; } = new DragMaster();
		public TreeListDataList DataList => new TreeListDataList(TreeList);
	}

	// The records of the tree's nodes by node id: the record of a node sits at the position of its id.
	public class TreeListDataList
	{
		readonly TreeList fTreeList;
		internal TreeListDataList(TreeList treeList) { fTreeList = treeList; }
		List<object> Records
		{
			get
			{
				var nodes = DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator.All(fTreeList.Nodes).ToList();
				var records = new object[nodes.Count == 0 ? 0 : nodes.Max(n => n.Id) + 1];
				foreach (var n in nodes) records[n.Id] = fTreeList.GetDataRecordByNode(n);
				return records.ToList();
			}
		}
		public int Count => Records.Count;
		public IEnumerable<object> EnumerateAll() => Records;
	}
}

namespace DevExpress.XtraTreeList.Data
{
	public class TreeListVirtualData : TreeListData
	{
		internal TreeListVirtualData(TreeList treeList) : base(treeList) { }
	}
}

namespace DevExpress.XtraTreeList.Menu
{
	public class TreeListMenu : DXPopupMenu
	{
		public TreeListMenu(TreeList treeList) { TreeList = treeList; }
		public TreeList TreeList { get; }
		public string Name { get; set; } = "";
	}

	public class TreeListColumnMenu : TreeListMenu
	{
		public TreeListColumnMenu(TreeList treeList) : base(treeList) { }
		public TreeListColumn Column { get; set; }
	}
}

namespace DevExpress.XtraTreeList.Localization
{
	public enum TreeListStringId { InvalidNodeExceptionText, CommandColumnClearSorting, CommandColumnGroupThisColumn, CommandColumnSortDescending, CommandColumnSortAscending }

	public class TreeListLocalizer
	{
		public static TreeListLocalizer Active { get; set; } = new TreeListLocalizer();
		/// <summary>
		/// Returns the enum member's name, such as CommandColumnClearSorting, instead of the
		/// user-facing text DevExpress returns, so menu items and messages built from it show these
		/// identifiers.
		/// </summary>
		public virtual string GetLocalizedString(TreeListStringId id) => id.ToString();
	}
}

namespace DevExpress.XtraTreeList.Painter
{
	public class FilterPanelButtonInfo { public Rectangle Bounds { get; set; } }
	public class TreeListFilterPanelInfoArgs : ObjectInfoArgs { public FilterPanelButtonInfo ActiveButtonInfo { get; } = new FilterPanelButtonInfo(); }
}

namespace DevExpress.XtraTreeList.Scrolling { internal static class ScrollingNamespace { } }
namespace DevExpress.XtraTreeList.Extensions { internal static class ExtensionsNamespace { } }
