// Stand-in for DevExpress XtraTreeList (DevExpress.XtraTreeList): the tree list in unbound mode (AppendNode), bound mode
// (DataSource with KeyFieldName/ParentFieldName) and virtual mode (TreeList.IVirtualTreeListData); focus, selection,
// filter, sorting, drag and drop and xlsx export; the nodes show in a plain WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.Utils.Serializing;

namespace DevExpress.XtraTreeList
{
	public class TreeListMultiSelection : IEnumerable<TreeListNode>
	{
		readonly TreeList fTreeList;
		readonly List<TreeListNode> fList = new List<TreeListNode>();
		internal TreeListMultiSelection(TreeList treeList) { fTreeList = treeList; }
		public int Count => fList.Count;
		public TreeListNode this[int index] => fList[index];
		public bool Contains(TreeListNode node) => fList.Contains(node);
		public void Add(TreeListNode node) { if (node == null || fList.Contains(node)) return; if (!fTreeList.OptionsSelection.MultiSelect) fList.Clear(); fList.Add(node); fTreeList.OnSelectionChanged(); }
		public void Add(IEnumerable<TreeListNode> nodes) { foreach (var n in nodes) Add(n); }
		public void Remove(TreeListNode node) { if (fList.Remove(node)) fTreeList.OnSelectionChanged(); }
		public void Clear() { if (fList.Count == 0) return; fList.Clear(); fTreeList.OnSelectionChanged(); }
		public void Set(TreeListNode node) { fList.Clear(); Add(node); }
		internal void RemoveCore(TreeListNode node) => fList.Remove(node);
		public IEnumerator<TreeListNode> GetEnumerator() => fList.ToList().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class TreeListAppearanceCollection
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
	}

	public class TreeListOptionsView
	{
		public bool ShowIndicator { get; set; } = true;
		public bool ShowColumns { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
		public bool ShowCheckBoxes { get; set; }
		public bool ShowIndentAsRowStyle { get; set; }
		public bool AutoWidth { get; set; } = true;
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
	}

	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

	public class TreeListOptionsSelection
	{
		public bool MultiSelect { get; set; }
		public TreeListMultiSelectMode MultiSelectMode { get; set; }
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
		public bool UseIndicatorForSelection { get; set; }
	}

	public enum TreeListMultiSelectMode { RowSelect, CellSelect }

	public class TreeListOptionsBehavior
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowRecursiveNodeChecking { get; set; }
		public bool AutoChangeParent { get; set; } = true;
		public bool AllowExpandOnDblClick { get; set; } = true;
		public bool AutoNodeHeight { get; set; } = true;
		public bool AutoPopulateColumns { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; }
	}

	public class TreeListOptionsFilter
	{
		public FilterMode FilterMode { get; set; }
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowColumnMRUFilterList { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool ShowAllValuesInCheckedFilterPopup { get; set; } = true;
		public DefaultBoolean ShowCustomFunctions { get; set; }
		public DefaultBoolean AllowAutoFilterConditionChange { get; set; }
	}

	public class TreeListOptionsFind { public bool AllowIncrementalSearch { get; set; } public bool AllowFindPanel { get; set; } public bool ShowCloseButton { get; set; } = true; }
	public class TreeListOptionsNavigation { public bool UseTabKey { get; set; } = true; public bool EnterMovesNextColumn { get; set; } public bool AutoMoveRowFocus { get; set; } = true; public bool AutoFocusNewNode { get; set; } }
	public class TreeListOptionsPrint { public bool PrintAllNodes { get; set; } = true; public bool PrintImages { get; set; } = true; public bool AutoWidth { get; set; } = true; }
	public class TreeListOptionsDragAndDrop { public DragNodesMode DragNodesMode { get; set; } public DropNodesMode DropNodesMode { get; set; } }
	public class TreeListOptionsLayout : OptionsLayoutBase { public bool StoreAppearance { get; set; } public bool AddNewColumns { get; set; } = true; public bool RemoveOldColumns { get; set; } = true; }

	public class FilterHelper
	{
		readonly TreeList fTreeList;
		internal FilterHelper(TreeList treeList) { fTreeList = treeList; }
		public void Reset() { }
		public void Refresh() => fTreeList.FilterNodes();
	}

	public class TreeListFilterInfo
	{
		internal TreeListFilterInfo(CriteriaOperator criteria) { FilterCriteria = criteria; }
		public CriteriaOperator FilterCriteria { get; }
		public string FilterString => FilterCriteria?.ToString() ?? "";
	}

	public class TreeListCustomizationForm : Form { }

	public partial class TreeList : EditorContainer
	{
		/// <summary>Height of the column header row; -1 for the default.</summary>
		public int ColumnPanelRowHeight { get; set; } = -1;

		public interface IVirtualTreeListData
		{
			void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
			void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
			void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
		}

		internal readonly TreeView View;
		TreeListNode fFocusedNode;
		object fDataSource;
		IList fList;
		PropertyDescriptorCollection fProperties;
		int fNextId, fLockUpdate, fUnboundLoad, fLockSync;
		CriteriaOperator fFilter;
		bool fFilterEnabled = true, fLoaded;
		TreeListHandler fHandler;
		TreeListData fData;

		public TreeList()
		{
			Nodes = new TreeListNodes(this);
			Columns = new TreeListColumnCollection(this);
			Selection = new TreeListMultiSelection(this);
			NodesIterator = new TreeListNodesIterator(this);
			FilterHelper = new FilterHelper(this);
			AutoFilterNode = new TreeListAutoFilterNode(this);
			View = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true };
			Controls.Add(View);
			View.AfterSelect += (s, e) => { if (fLockSync == 0 && e.Node?.Tag is TreeListNode n) { if (SetFocusedNode(n) < 0) SyncFocus(); } };
			View.BeforeExpand += (s, e) =>
			{
				if (fLockSync != 0 || !(e.Node.Tag is TreeListNode n)) return;
				e.Cancel = !SetExpandedCore(n, true);
				if (e.Cancel || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null) return;
				fLockSync++;
				try { e.Node.Nodes.Clear(); Fill(e.Node.Nodes, n.Nodes); } finally { fLockSync--; }
			};
			View.BeforeCollapse += (s, e) => { if (fLockSync == 0 && e.Node.Tag is TreeListNode n) e.Cancel = !SetExpandedCore(n, false); };
			View.AfterCheck += (s, e) => { if (fLockSync == 0 && e.Node.Tag is TreeListNode n) n.Checked = e.Node.Checked; };
			View.BeforeLabelEdit += (s, e) => e.CancelEdit = !(e.Node.Tag is TreeListNode n && CanEdit(n));
			View.AfterLabelEdit += (s, e) => { if (e.Label != null && e.Node.Tag is TreeListNode n && VisibleColumns.FirstOrDefault() is TreeListColumn c) { SetNodeValue(n, c, e.Label); e.CancelEdit = true; SyncNode(n); } };
			View.ItemDrag += (s, e) => OnItemDrag(e);
			View.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Right && e.Node.Tag is TreeListNode n) { View.SelectedNode = e.Node; ShowMenu(e.Location); } };
			View.MouseDown += (s, e) => { OnMouseDown(e); if (e.Button == MouseButtons.Left && CalcHitInfo(e.Location) is var h && h.Node != null && h.HitInfoType != HitInfoType.Button) SetFocusedNode(h.Node); };
			View.MouseUp += (s, e) => OnMouseUp(e);
			View.MouseClick += (s, e) => { OnMouseClick(e); if (CalcHitInfo(e.Location).Node is TreeListNode n) RowClick?.Invoke(this, new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), n)); };
			View.MouseDoubleClick += (s, e) => OnDoubleClick(e);
			View.KeyDown += (s, e) => OnKeyDown(e);
			View.KeyUp += (s, e) => OnKeyUp(e);
			View.KeyPress += (s, e) => OnKeyPress(e);
			View.DragOver += (s, e) => OnDragOver(e);
			View.DragDrop += (s, e) => OnDragDrop(e);
			View.DragEnter += (s, e) => OnDragEnter(e);
			View.DragLeave += (s, e) => OnDragLeave(e);
			View.Leave += (s, e) => OnLeave(e);
		}

		public TreeListNodes Nodes { get; }
		public TreeListColumnCollection Columns { get; }
		public TreeListMultiSelection Selection { get; }
		public TreeListNodesIterator NodesIterator { get; }
		public FilterHelper FilterHelper { get; }
		public TreeListAutoFilterNode AutoFilterNode { get; }
		public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
		public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
		public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
		public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
		public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
		public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		public BorderStyles BorderStyle { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public object SelectImageList { get; set; }
		public object StateImageList { get; set; }
		public string KeyFieldName { get; set; } = "ID";
		public string ParentFieldName { get; set; } = "ParentID";
		public object RootValue { get; set; }
		public string DataMember { get; set; } = "";
		public bool EnableDynamicLoading { get; set; } = true;
		public TreeListColumn FocusedColumn { get; set; }
		// The editor of the cell being edited: a text edit of its value, from ShownEditor until the edit ends.
		BaseEdit fActiveEditor;
		public BaseEdit ActiveEditor => fActiveEditor;
		public string FindFilterText { get; set; } = "";
		public CriteriaOperator FindFilterCriteria => null;
		public TreeListCustomizationForm CustomizationForm { get; private set; }
		public Rectangle CustomizationFormBounds { get; set; }
		/// <summary>
		/// State is always Regular in this stub, even while OnItemDrag calls Handler.SetState
		/// during a drag. In DevExpress, TreeList.State reports what the control is doing, such as
		/// editing or dragging nodes.
		/// </summary>
		public TreeListState State => TreeListState.Regular;
		public bool IsUnboundLoad => fUnboundLoad != 0;
		protected bool IsDeserializing { get; private set; }
		protected bool IsFocusedNodeDataModified => false;
		public TreeListData Data => fData ?? (fData = IsVirtual ? new TreeListVirtualData(this) : new TreeListData(this));
		bool IsVirtual => fDataSource is IVirtualTreeListData;
		public List<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
		public int AllNodesCount => TreeListNodesIterator.All(Nodes).Count();
		public int VisibleNodesCount => VisibleNodes().Count();
		public int TopVisibleNodeIndex
		{
			get => View.TopNode?.Tag is TreeListNode n ? GetVisibleIndexByNode(n) : 0;
			set { var n = GetNodeByVisibleIndex(Math.Max(0, value)); if (n?.ViewNode != null) View.TopNode = n.ViewNode; }
		}

		// Data source
		public object DataSource
		{
			get => fDataSource;
			set
			{
				if (fDataSource is IBindingList old) old.ListChanged -= OnListChanged;
				fDataSource = value;
				fData = null;
				if (fDataSource is IBindingList bl) bl.ListChanged += OnListChanged;
				RefreshDataSource();
				DataSourceChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		void OnListChanged(object sender, ListChangedEventArgs e) { if (fLockUpdate == 0) RefreshDataSource(); }

		public void RefreshDataSource()
		{
			var focusedRecord = fFocusedNode == null ? null : GetDataRecordByNode(fFocusedNode);
			var expanded = new HashSet<object>(TreeListNodesIterator.All(Nodes).Where(n => n.Expanded && n.Record != null).Select(n => n.Record));
			ClearNodesCore();
			if (fDataSource == null) { SyncView(); return; }
			if (IsVirtual)
			{
				if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) { }
				LoadVirtualChildren(null);
			}
			else
			{
				fList = DevExpress.XtraGrid.Views.Base.ColumnView.ResolveList(fDataSource, DataMember);
				fProperties = fList is ITypedList typed ? typed.GetItemProperties(null) : null;
				if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
				BuildBoundNodes();
			}
			foreach (var n in TreeListNodesIterator.All(Nodes)) if (n.Record != null && expanded.Contains(n.Record)) n.SetExpandedCore(true);
			fFocusedNode = null;
			SyncView();
			var focus = focusedRecord == null ? null : FindNodeByRecord(focusedRecord);
			SetFocusedNode(focus ?? Nodes.FirstNode);
		}

		PropertyDescriptorCollection ItemProperties => fProperties ?? (fList is DataView dv ? ((ITypedList)dv).GetItemProperties(null)
			: fList != null && fList.Count > 0 && fList[0] != null ? TypeDescriptor.GetProperties(fList[0]) : PropertyDescriptorCollection.Empty);

		public void PopulateColumns()
		{
			Columns.Clear();
			foreach (PropertyDescriptor p in ItemProperties)
				if (p.IsBrowsable && p.Name != KeyFieldName && p.Name != ParentFieldName) Columns.AddVisible(p.Name).Caption = p.DisplayName;
		}

		void BuildBoundNodes()
		{
			var byKey = new Dictionary<object, TreeListNode>();
			var parents = new List<(TreeListNode, object)>();
			foreach (var record in fList)
			{
				var node = CreateNode();
				node.Record = record;
				var key = ReadMember(record, KeyFieldName);
				if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
				parents.Add((node, ReadMember(record, ParentFieldName)));
			}
			foreach (var (node, parent) in parents)
			{
				var owner = parent != null && !Equals(parent, RootValue) && byKey.TryGetValue(parent, out var p) && p != node && !p.HasAsParent(node) ? p.Nodes : Nodes;
				owner.AddCore(node);
				node.TreeList = this;
			}
			SortNodes(Nodes);
		}

		TreeListNode CreateNode() => new TreeListNode(fNextId++, Nodes) { TreeList = this };

		internal void LoadVirtualChildren(TreeListNode parent)
		{
			if (!(fDataSource is IVirtualTreeListData data)) return;
			var info = new VirtualTreeGetChildNodesInfo(parent == null ? fDataSource : parent.Record);
			data.VirtualTreeGetChildNodes(info);
			VirtualTreeGetChildNodes?.Invoke(this, info);
			var owner = parent == null ? Nodes : parent.Nodes;
			if (info.Children == null) return;
			foreach (var child in info.Children)
			{
				var node = CreateNode();
				node.Record = child;
				node.ChildrenLoaded = false;
				owner.AddCore(node);
			}
		}

		object ReadMember(object record, string member)
		{
			if (record == null || string.IsNullOrEmpty(member)) return null;
			if (IsVirtual) return null;
			object current = record;
			foreach (var part in member.Split('.'))
			{
				if (current == null) return null;
				var p = (current == record ? ItemProperties : TypeDescriptor.GetProperties(current)).Find(part, false) ?? TypeDescriptor.GetProperties(current).Find(part, false);
				if (p == null) return null;
				current = p.GetValue(current);
			}
			return current is DBNull ? null : current;
		}

		void WriteMember(object record, string member, object value)
		{
			var p = (fProperties ?? TypeDescriptor.GetProperties(record)).Find(member, false);
			if (p == null || p.IsReadOnly) return;
			var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
			if (value != null && !p.PropertyType.IsInstanceOfType(value)) { try { value = type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type); } catch (Exception) { return; } }
			if (value == null && p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null) return;
			p.SetValue(record, value);
		}

		internal Type GetColumnType(TreeListColumn column)
		{
			if (IsVirtual || column.UnboundType != UnboundColumnType.Bound) return typeof(object);
			return ItemProperties.Find(column.FieldName, false)?.PropertyType ?? typeof(object);
		}

		public object GetDataRecordByNode(TreeListNode node) => node?.Record;
		public TreeListNode FindNodeByRecord(object record) => TreeListNodesIterator.All(Nodes).FirstOrDefault(n => Equals(n.Record, record));
		public TreeListNode FindNodeByID(int nodeID) => TreeListNodesIterator.All(Nodes).FirstOrDefault(n => n.Id == nodeID);
		public TreeListNode FindNode(Predicate<TreeListNode> match) => TreeListNodesIterator.All(Nodes).FirstOrDefault(n => match(n));
		public object GetRow(int nodeID) => GetDataRecordByNode(FindNodeByID(nodeID));
		public object GetFocusedRow() => GetDataRecordByNode(FocusedNode);

		// Values
		internal object GetRecordValue(TreeListNode node, string fieldName) { var c = Columns.ColumnByFieldName(fieldName); return c != null ? GetNodeValue(node, c) : ReadMember(node.Record, fieldName); }
		internal void SetRecordValue(TreeListNode node, string fieldName, object value) { var c = Columns.ColumnByFieldName(fieldName); if (c != null) SetNodeValue(node, c, value); else if (node.Record != null) WriteMember(node.Record, fieldName, value); }

		internal object GetNodeValue(TreeListNode node, TreeListColumn column)
		{
			if (node.TryGetStored(column, out var stored) && (node.Record == null || column.UnboundType != UnboundColumnType.Bound)) return stored;
			if (node.Record == null) return null;
			if (fDataSource is IVirtualTreeListData data)
			{
				var info = new VirtualTreeGetCellValueInfo(node.Record, column);
				data.VirtualTreeGetCellValue(info);
				VirtualTreeGetCellValue?.Invoke(this, info);
				return info.CellData;
			}
			return column.UnboundType != UnboundColumnType.Bound ? null : ReadMember(node.Record, column.FieldName);
		}

		internal void SetNodeValue(TreeListNode node, TreeListColumn column, object value)
		{
			var old = GetNodeValue(node, column);
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
			if (fDataSource is IVirtualTreeListData data && node.Record != null)
			{
				var info = new VirtualTreeSetCellValueInfo(old, value, node.Record, column);
				data.VirtualTreeSetCellValue(info);
				VirtualTreeSetCellValue?.Invoke(this, info);
				if (info.Cancel) return;
			}
			else if (node.Record != null && column.UnboundType == UnboundColumnType.Bound) { fLockUpdate++; try { WriteMember(node.Record, column.FieldName, value); } finally { fLockUpdate--; } }
			else node.Store(column, value);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
			SyncNode(node);
		}

		internal string GetDisplayText(TreeListNode node, TreeListColumn column)
		{
			if (column == null) return "";
			var value = GetNodeValue(node, column);
			string text = column.Format.FormatType != FormatType.None ? column.Format.GetDisplayText(value) : column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : Convert.ToString(value);
			var e = new CustomColumnDisplayTextEventArgs(column, node, value, text);
			CustomColumnDisplayText?.Invoke(this, e);
			return e.DisplayText;
		}

		/// <summary>
		/// All visible columns of a node show as one TreeView label. Their display texts are joined
		/// with three spaces, and empty ones are left out. DevExpress draws each column in its own
		/// cell under a column header.
		/// </summary>
		internal string GetNodeText(TreeListNode node) => string.Join("   ", VisibleColumns.Select(c => GetDisplayText(node, c)).Where(t => !string.IsNullOrEmpty(t)));

		// Unbound nodes
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);
		public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId), null);
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			var node = CreateNode();
			node.Tag = tag;
			(parentNode?.Nodes ?? Nodes).AddCore(node);
			if (nodeData is object[] values) for (int i = 0; i < values.Length && i < Columns.Count; i++) node.Store(Columns[i], values[i]);
			else if (nodeData is DataRow row) for (int i = 0; i < row.ItemArray.Length && i < Columns.Count; i++) node.Store(Columns[i], row[i]);
			else if (nodeData != null && Columns.Count > 0) node.Store(Columns[0], nodeData);
			OnNodeChanged(node, false);
			return node;
		}

		public void DeleteNode(TreeListNode node)
		{
			if (node?.Owner == null) return;
			bool focused = fFocusedNode != null && (fFocusedNode == node || fFocusedNode.HasAsParent(node));
			foreach (var n in TreeListNodesIterator.All(node.Nodes).Concat(new[] { node })) Selection.RemoveCore(n);
			node.Owner.RemoveCore(node);
			if (node.Record != null && fList != null && !fList.IsReadOnly && !fList.IsFixedSize && fList.Contains(node.Record)) { fLockUpdate++; try { fList.Remove(node.Record); } finally { fLockUpdate--; } }
			OnNodeChanged(node, false);
			if (focused) SetFocusedNode(node.ParentNode ?? Nodes.FirstNode);
		}

		void ClearNodesCore() { Nodes.ClearCore(); Selection.Clear(); fFocusedNode = null; fNextId = 0; }
		public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource, int index = -1)
		{
			if (sourceNode == null || sourceNode == destinationNode || destinationNode?.HasAsParent(sourceNode) == true) return false;
			sourceNode.Owner.RemoveCore(sourceNode);
			var owner = destinationNode?.Nodes ?? Nodes;
			owner.InsertCore(index < 0 ? owner.Count : index, sourceNode);
			if (modifySource && sourceNode.Record != null) WriteMember(sourceNode.Record, ParentFieldName, destinationNode == null ? RootValue : ReadMember(destinationNode.Record, KeyFieldName));
			OnNodeChanged(sourceNode, false);
			return true;
		}

		public void BeginUnboundLoad() { fUnboundLoad++; BeginUpdate(); }
		public void EndUnboundLoad() { if (fUnboundLoad > 0) fUnboundLoad--; EndUpdate(); }
		public virtual void BeginUpdate() => fLockUpdate++;
		public virtual void EndUpdate() { if (fLockUpdate > 0 && --fLockUpdate == 0) SyncView(); }
		public virtual void CancelUpdate() { if (fLockUpdate > 0) fLockUpdate--; }
		public void BeginSort() => BeginUpdate();
		public void EndSort() { EndUpdate(); SortNodes(Nodes); SyncView(); }
		public void LayoutChanged() => SyncView();
		public void RefreshNode(TreeListNode node) => SyncNode(node);
		public void RefreshCell(TreeListNode node, TreeListColumn column) => SyncNode(node);
		public void ForceInitialize() { if (!fLoaded) { fLoaded = true; OnLoaded(); } }
		protected virtual void OnLoaded() => Load?.Invoke(this, EventArgs.Empty);
		protected override void OnCreateControl() { base.OnCreateControl(); ForceInitialize(); }

		// Changes made on a data list: a reset reloads the children of the node that shows the changed record.
		protected void OnDataListChanged(object sender, ListChangedEventArgs e)
		{
			var node = sender == fDataSource ? null : FindNodeByRecord(sender);
			if (sender != fDataSource && node == null) return;
			if (IsVirtual)
			{
				var owner = node == null ? Nodes : node.Nodes;
				var expanded = new HashSet<object>(TreeListNodesIterator.All(owner).Where(n => n.Expanded).Select(n => n.Record));
				owner.ClearCore();
				LoadVirtualChildren(node);
				foreach (var n in TreeListNodesIterator.All(owner)) if (expanded.Contains(n.Record)) n.SetExpandedCore(true);
				if (node != null) node.ChildrenLoaded = true;
				SyncView();
			}
			else RefreshDataSource();
		}

		// Sorting
		public void ClearSorting() { BeginSort(); foreach (var c in Columns) c.SortOrder = SortOrder.None; EndSort(); }
		internal void OnSortChanged() { if (fLockUpdate == 0) { SortNodes(Nodes); SyncView(); } }
		void SortNodes(TreeListNodes nodes)
		{
			var sorted = Columns.Where(c => c.SortOrder != SortOrder.None).OrderBy(c => c.SortIndex).ToList();
			if (sorted.Count == 0) return;
			Comparison<TreeListNode> compare = (a, b) =>
			{
				foreach (var c in sorted)
				{
					var e = new CompareNodeValuesEventArgs(a, b, c, GetNodeValue(a, c), GetNodeValue(b, c), c.SortOrder == SortOrder.Descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending);
					CompareNodeValues?.Invoke(this, e);
					int r = e.Handled ? e.Result : DevExpress.XtraGrid.Views.Base.ColumnView.CompareValues(e.NodeValue1, e.NodeValue2);
					if (r != 0) return c.SortOrder == SortOrder.Descending ? -r : r;
				}
				return a.Id.CompareTo(b.Id);
			};
			void Sort(TreeListNodes list) { list.SortCore(compare); foreach (var n in list) if (n.ChildrenLoaded) Sort(n.Nodes); }
			Sort(nodes);
		}

		// Focus and selection
		public TreeListNode FocusedNode { get => fFocusedNode; set => SetFocusedNode(value); }
		public virtual int SetFocusedNode(TreeListNode node)
		{
			if (node == fFocusedNode) return node?.Id ?? -1;
			var e = new BeforeFocusNodeEventArgs(fFocusedNode, node);
			BeforeFocusNode?.Invoke(this, e);
			if (!e.CanFocus) { SyncFocus(); return -1; }
			var old = fFocusedNode;
			fFocusedNode = node;
			if (node != null && !OptionsSelection.MultiSelect) Selection.Set(node);
			SyncFocus();
			RaiseFocusedNodeChanged(old, node);
			return node?.Id ?? -1;
		}
		protected void RaiseFocusedNodeChanged(TreeListNode oldNode, TreeListNode node)
		{
			FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, node));
			AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
		}
		public void SelectNode(TreeListNode node) => Selection.Add(node);
		public void SelectAll() { foreach (var n in VisibleNodes()) Selection.Add(n); }
		internal void OnSelectionChanged() => SelectionChanged?.Invoke(this, EventArgs.Empty);
		public void MoveFirst() => SetFocusedNode(Nodes.FirstNode);
		public void SetFocusedColors() { }

		IEnumerable<TreeListNode> VisibleNodes(TreeListNodes nodes = null)
		{
			foreach (var n in nodes ?? Nodes)
			{
				if (!n.Visible) continue;
				yield return n;
				if (n.Expanded) foreach (var c in VisibleNodes(n.Nodes)) yield return c;
			}
		}
		public int GetVisibleIndexByNode(TreeListNode node) => node == null ? -1 : VisibleNodes().TakeWhile(n => n != node).Count() is int i && i < VisibleNodesCount ? i : -1;
		public TreeListNode GetNodeByVisibleIndex(int index) => index < 0 ? null : VisibleNodes().ElementAtOrDefault(index);

		// Expand and collapse
		internal void SetExpanded(TreeListNode node, bool expand) { if (SetExpandedCore(node, expand)) SyncView(); }
		bool SetExpandedCore(TreeListNode node, bool expand)
		{
			if (node.Expanded == expand) return true;
			if (expand)
			{
				var e = new BeforeExpandEventArgs(node);
				BeforeExpand?.Invoke(this, e);
				if (!e.CanExpand) return false;
				node.SetExpandedCore(true);
				AfterExpand?.Invoke(this, new NodeEventArgs(node));
			}
			else
			{
				var e = new BeforeCollapseEventArgs(node);
				BeforeCollapse?.Invoke(this, e);
				if (!e.CanCollapse) return false;
				node.SetExpandedCore(false);
				AfterCollapse?.Invoke(this, new NodeEventArgs(node));
			}
			return true;
		}
		public void ExpandAll() { BeginUpdate(); try { foreach (var n in Nodes) n.ExpandAll(); } finally { EndUpdate(); } }
		public void CollapseAll() { BeginUpdate(); try { foreach (var n in Nodes) n.CollapseAll(); } finally { EndUpdate(); } }

		internal void OnNodeChecked(TreeListNode node)
		{
			AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
			// Recursive checking here only copies the node's CheckState down to its direct
			// children, and ancestors are never updated. In DevExpress, recursive checking also
			// sets a parent to checked, unchecked or indeterminate from its children.
			if (OptionsBehavior.AllowRecursiveNodeChecking) foreach (var n in node.Nodes) n.CheckState = node.CheckState;
			SyncNode(node);
		}

		// Filter
		public CriteriaOperator ActiveFilterCriteria { get => fFilter; set { fFilter = value; OnActiveFilterCriteriaChanged(); } }
		public string ActiveFilterString { get => fFilter?.ToString() ?? ""; set => ActiveFilterCriteria = string.IsNullOrWhiteSpace(value) ? null : CriteriaOperator.Parse(value); }
		public bool ActiveFilterEnabled { get => fFilterEnabled; set { fFilterEnabled = value; OnActiveFilterCriteriaChanged(); } }
		public TreeListFilterInfo ActiveFilterInfo => ReferenceEquals(fFilter, null) ? null : new TreeListFilterInfo(fFilter);
		protected virtual void OnActiveFilterCriteriaChanged() { ColumnFilterChanged?.Invoke(this, EventArgs.Empty); FilterNodes(); }
		protected void UpdateFilterInfo() { }
		protected void UpdateActiveFilterInfo(bool allowMRU) { }
		public void FilterNodes() => FilterNodes(Nodes);
		public virtual void FilterNodes(TreeListNodes nodes)
		{
			fLockUpdate++;
			try { foreach (var n in nodes) FilterNode(n); }
			finally { fLockUpdate--; }
			SyncView();
		}
		bool FilterNode(TreeListNode node)
		{
			bool anyChild = false;
			if (node.ChildrenLoaded) foreach (var c in node.Nodes) anyChild |= FilterNode(c);
			bool expand = false;
			ApplyFilter(node, ref expand);
			if (!node.Visible && anyChild && OptionsFilter.FilterMode != FilterMode.Standard) { node.Visible = true; expand = true; }
			if (expand && anyChild) node.SetExpandedCore(true);
			return node.Visible;
		}
		protected virtual void ApplyFilter(TreeListNode node, ref bool expandByFilter)
		{
			var e = new CustomRowFilterEventArgs(node, GetDataRecordByNode(node));
			CustomRowFilter?.Invoke(this, e);
			if (e.Handled) { node.Visible = e.Visible; return; }
			bool fit = !fFilterEnabled || ReferenceEquals(fFilter, null) || Fits(node);
			node.Visible = fit;
			expandByFilter = fit && !ReferenceEquals(fFilter, null);
		}
		bool Fits(TreeListNode node)
		{
			try { return new ExpressionEvaluator(new NodeDescriptor(this), fFilter, false).Fit(node); }
			catch (Exception) { return true; }
		}
		class NodeDescriptor : EvaluatorContextDescriptor
		{
			readonly TreeList fTreeList;
			public NodeDescriptor(TreeList treeList) { fTreeList = treeList; }
			public override object GetPropertyValue(object source, EvaluatorProperty propertyPath) => fTreeList.GetRecordValue((TreeListNode)source, propertyPath.PropertyPath);
			public override EvaluatorContext GetNestedContext(object source, string propertyPath) => null;
			public override IEnumerable GetCollectionContexts(object source, string collectionName) => null;
			public override IEnumerable GetQueryContexts(object source, string queryTypeName, CriteriaOperator condition, int top) => null;
		}

		// Editing and validation
		bool CanEdit(TreeListNode node)
		{
			var c = VisibleColumns.FirstOrDefault();
			if (c == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly) return false;
			FocusedColumn = c;
			var edit = new GetCustomNodeCellEditEventArgs(c, node, c.ColumnEdit);
			CustomNodeCellEdit?.Invoke(this, edit);
			CustomNodeCellEditForEditing?.Invoke(this, edit);
			if (edit.RepositoryItem?.ReadOnly == true) return false;
			var e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			if (e.Cancel) return false;
			fActiveEditor = new DevExpress.XtraEditors.TextEdit { EditValue = GetNodeValue(node, c) };
			ShownEditor?.Invoke(this, EventArgs.Empty);
			return true;
		}
		/// <summary>
		/// Editing here is a TreeView label edit. It starts from the whole combined node text, and
		/// AfterLabelEdit writes the result into the first visible column, which CanEdit also makes
		/// the FocusedColumn. DevExpress opens the cell editor of the focused column for that
		/// column's value only.
		/// </summary>
		public void ShowEditor() { if (fFocusedNode?.ViewNode != null && View.LabelEdit) fFocusedNode.ViewNode.BeginEdit(); }
		public void HideEditor() { fFocusedNode?.ViewNode?.EndEdit(true); fActiveEditor = null; }
		public void CloseEditor() => PostEditor();
		/// <summary>
		/// This always reports success. DevExpress returns false when the editor's value cannot be
		/// posted, for example when validation fails.
		/// </summary>
		public bool PostEditor() { PostEditor(true); return true; }
		protected virtual void PostEditor(bool causeValidation) { fFocusedNode?.ViewNode?.EndEdit(false); fActiveEditor = null; }
		protected void EndCurrentEdit() => PostEditor();
		protected void RefreshRowsInfo() => View.Invalidate();
		protected void RaiseValidateNode(ValidateNodeEventArgs e) => ValidateNode?.Invoke(this, e);
		/// <summary>Raises ValidateNode for the focused node; true when there is none or it is valid.</summary>
		protected bool CheckValidateFocusNode() { if (fFocusedNode == null) return true; var e = new ValidateNodeEventArgs(fFocusedNode); RaiseValidateNode(e); return e.Valid; }
		protected void RaiseInvalidNodeException(InvalidNodeExceptionEventArgs e) => InvalidNodeException?.Invoke(this, e);
		readonly Dictionary<(TreeListNode, TreeListColumn), string> fErrors = new Dictionary<(TreeListNode, TreeListColumn), string>();
		public bool HasColumnErrors => fErrors.Count > 0;
		public void SetColumnError(TreeListColumn column, string errorText) => SetColumnError(column, errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
		public void SetColumnError(TreeListColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
		{
			if (fFocusedNode == null) return;
			if (string.IsNullOrEmpty(errorText)) fErrors.Remove((fFocusedNode, column)); else fErrors[(fFocusedNode, column)] = errorText;
		}
		public string GetColumnError(TreeListColumn column) => GetColumnError(column, fFocusedNode);
		protected virtual string GetColumnError(TreeListColumn column, TreeListNode node) => fErrors.TryGetValue((node, column), out var s) ? s : "";
		public void ClearColumnErrors() => fErrors.Clear();

		// Hit test and menus
		public TreeListHitInfo CalcHitInfo(Point point)
		{
			var hit = new TreeListHitInfo { HitPoint = point };
			var t = View.HitTest(point);
			if (t.Node?.Tag is TreeListNode n)
			{
				hit.Node = n;
				// Hit info always names the first visible column, whatever the point. DevExpress
				// reports the column under the point.
				hit.Column = VisibleColumns.FirstOrDefault();
				hit.Bounds = t.Node.Bounds;
				hit.HitInfoType = t.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button : t.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.StateImage
					: t.Location == TreeViewHitTestLocations.Image ? HitInfoType.SelectImage : t.Location == TreeViewHitTestLocations.Label ? HitInfoType.Cell : HitInfoType.Row;
			}
			else hit.HitInfoType = HitInfoType.Empty;
			return hit;
		}

		void ShowMenu(Point point)
		{
			var hit = CalcHitInfo(point);
			var menu = new DevExpress.XtraTreeList.Menu.TreeListMenu(this);
			var e = new PopupMenuShowingEventArgs(menu, point, hit);
			PopupMenuShowing?.Invoke(this, e);
			if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0) e.Menu.ShowPopup(this, point);
		}

		public event EventHandler ShowCustomizationForm;
		/// <summary>
		/// The customization form is an empty Form with only a caption. In DevExpress it lists the
		/// hidden columns so the user can drag them back into view.
		/// </summary>
		public void ColumnsCustomization() { if (CustomizationForm == null || CustomizationForm.IsDisposed) CustomizationForm = new TreeListCustomizationForm { Text = Name }; CustomizationForm.Show(FindForm()); ShowCustomizationForm?.Invoke(this, EventArgs.Empty); }
		/// <summary>
		/// This does nothing in the stub. DevExpress resizes the columns to fit their content.
		/// </summary>
		public void BestFitColumns() { }

		// Drag and drop: the dragged data is the node; the insert position follows the mouse within the target row.
		void OnItemDrag(ItemDragEventArgs e)
		{
			if (!(e.Item is TreeNode tn) || !(tn.Tag is TreeListNode node) || !AllowDrop && OptionsDragAndDrop.DragNodesMode == DragNodesMode.None) return;
			var be = new BeforeDragNodeEventArgs(node);
			BeforeDragNode?.Invoke(this, be);
			if (!be.CanDrag) return;
			var data = new DataObject();
			data.SetData(typeof(TreeListNode), node);
			data.SetData(typeof(IDragNodesProvider), new DragNodesProvider(this, node));
			Handler.SetState(TreeListState.NodeDragging);
			try { View.DoDragDrop(data, DragDropEffects.Move | DragDropEffects.Copy); }
			finally { Handler.SetState(TreeListState.Regular); }
		}
		class DragNodesProvider : IDragNodesProvider
		{
			public DragNodesProvider(TreeList treeList, TreeListNode node) { TreeList = treeList; DragNodes = new List<TreeListNode> { node }; }
			public TreeList TreeList { get; }
			public List<TreeListNode> DragNodes { get; }
		}
		public DXDragEventArgs GetDXDragEventArgs(DragEventArgs e)
		{
			var point = View.PointToClient(new Point(e.X, e.Y));
			var target = View.GetNodeAt(point)?.Tag as TreeListNode;
			var node = e.Data?.GetData(typeof(TreeListNode)) as TreeListNode;
			var position = DragInsertPosition.None;
			if (target?.ViewNode != null)
			{
				var b = target.ViewNode.Bounds;
				position = point.Y < b.Top + b.Height / 4 ? DragInsertPosition.Before : point.Y > b.Bottom - b.Height / 4 ? DragInsertPosition.After : DragInsertPosition.AsChildNode;
			}
			return new DXDragEventArgs(e, node, target, position);
		}

		// Layout
		public void SaveLayoutToStream(Stream stream) => SaveLayout().Save(stream);
		/// <summary>
		/// The options are ignored. The saved layout holds only the filter and each column's
		/// visible index, width and sort settings, in this stub's own XML. DevExpress saves the
		/// full control layout in its own format, and options select what is stored.
		/// </summary>
		public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) => SaveLayoutToStream(stream);
		public void SaveLayoutToXml(string xmlFile) => SaveLayout().Save(xmlFile);
		public void RestoreLayoutFromStream(Stream stream) => RestoreLayoutCore(new XtraSerializer(), stream, OptionsLayout);
		public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options) => RestoreLayoutCore(new XtraSerializer(), stream, options);
		public void RestoreLayoutFromXml(string xmlFile) { if (File.Exists(xmlFile)) RestoreLayoutCore(new XtraSerializer(), xmlFile, OptionsLayout); }
		XElement SaveLayout()
		{
			var e = new XElement("TreeList", new XAttribute("Filter", ActiveFilterString), new XAttribute("FilterEnabled", ActiveFilterEnabled));
			foreach (var c in Columns)
				e.Add(new XElement("Column", new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width), new XAttribute("SortOrder", c.SortOrder), new XAttribute("SortIndex", c.SortIndex)));
			return e;
		}
		protected virtual void RestoreLayoutCore(XtraSerializer serializer, object path, OptionsLayoutBase options)
		{
			XElement e;
			try { e = path is Stream s ? (s.Length > s.Position ? XElement.Load(s) : null) : path is string f && File.Exists(f) ? XElement.Load(f) : null; }
			catch (System.Xml.XmlException) { e = null; }
			if (e == null) return;
			IsDeserializing = true;
			BeginUpdate();
			try
			{
				foreach (var x in e.Elements("Column"))
				{
					var c = Columns.ColumnByName((string)x.Attribute("Name")) ?? Columns.ColumnByFieldName((string)x.Attribute("FieldName"));
					if (c == null) continue;
					c.VisibleIndex = (int)x.Attribute("VisibleIndex"); c.Width = (int)x.Attribute("Width"); c.SortIndex = (int)x.Attribute("SortIndex");
					c.SortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), (string)x.Attribute("SortOrder"));
				}
				fFilterEnabled = (bool?)e.Attribute("FilterEnabled") ?? true;
				try { ActiveFilterString = (string)e.Attribute("Filter"); } catch (Exception) { ActiveFilterCriteria = null; }
			}
			finally { IsDeserializing = false; EndUpdate(); }
		}

		// Export of the visible nodes with their level as indentation of the first column.
		public void ExportToXlsx(string filePath) => DevExpress.XtraGrid.GridExport.ToXlsx(filePath, VisibleColumns.Select(c => c.GetCaption()), ExportRows());
		/// <summary>
		/// The export options are ignored, and the file is written as the overload with only a path
		/// writes it.
		/// </summary>
		public void ExportToXlsx(string filePath, XlsxExportOptions options) => ExportToXlsx(filePath);
		public void ExportToXlsx(Stream stream) => DevExpress.XtraGrid.GridExport.ToXlsx(stream, VisibleColumns.Select(c => c.GetCaption()), ExportRows());
		IEnumerable<IEnumerable<object>> ExportRows()
		{
			var columns = VisibleColumns;
			var nodes = OptionsPrint.PrintAllNodes ? TreeListNodesIterator.All(Nodes).Where(n => n.Visible) : VisibleNodes();
			foreach (var n in nodes)
				yield return columns.Select((c, i) => (object)((i == 0 ? new string(' ', n.Level * 2) : "") + GetDisplayText(n, c))).ToList();
		}

		// The shown tree
		internal void OnColumnsChanged() { if (fLockUpdate == 0) SyncView(); }
		internal void OnNodeChanged(TreeListNode node, bool visibility) { if (fLockUpdate == 0) SyncView(); }
		void SyncView()
		{
			if (fLockUpdate != 0) return;
			var top = View.TopNode?.Tag as TreeListNode;
			fLockSync++;
			View.BeginUpdate();
			try
			{
				View.CheckBoxes = OptionsView.ShowCheckBoxes;
				View.LabelEdit = OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
				View.StateImageList = StateImageList as ImageList;
				View.Nodes.Clear();
				Fill(View.Nodes, Nodes);
			}
			finally { View.EndUpdate(); fLockSync--; }
			SyncFocus();
			if (top?.ViewNode != null) View.TopNode = top.ViewNode;
		}
		void Fill(TreeNodeCollection target, TreeListNodes nodes)
		{
			foreach (var n in nodes)
			{
				n.ViewNode = null;
				if (!n.Visible) continue;
				var tn = new TreeNode(GetNodeText(n)) { Tag = n, Checked = n.Checked, StateImageIndex = GetStateImageIndex(n) };
				n.ViewNode = tn;
				target.Add(tn);
				if (n.Expanded || n.ChildrenLoaded) Fill(tn.Nodes, n.Nodes);
				else tn.Nodes.Add(new TreeNode());
				if (n.Expanded) tn.Expand();
			}
		}
		void SyncNode(TreeListNode node)
		{
			if (node?.ViewNode == null) return;
			fLockSync++;
			try { node.ViewNode.Text = GetNodeText(node); node.ViewNode.Checked = node.Checked; node.ViewNode.StateImageIndex = GetStateImageIndex(node); }
			finally { fLockSync--; }
		}
		// The node's state image (drawn before its text, hit as HitInfoType.StateImage): the index GetStateImage gives, from the node's own.
		int GetStateImageIndex(TreeListNode node)
		{
			var e = new GetStateImageEventArgs(node, node.StateImageIndex);
			GetStateImage?.Invoke(this, e);
			return e.NodeImageIndex < ((StateImageList as ImageList)?.Images.Count ?? 0) ? e.NodeImageIndex : -1;
		}
		void SyncFocus()
		{
			if (fLockSync != 0 && fLockUpdate != 0) return;
			fLockSync++;
			try { View.SelectedNode = fFocusedNode?.ViewNode; }
			finally { fLockSync--; }
		}
	}
}
