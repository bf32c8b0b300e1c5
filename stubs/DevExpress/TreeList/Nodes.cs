// Stand-in for DevExpress XtraTreeList nodes and columns (DevExpress.XtraTreeList.Nodes, .Nodes.Operations, .Columns):
// a node keeps its children, parent, data record or cell values, and its expanded, checked, visible and selected state.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
	/// <summary>
	/// A node bound to a TreeList reads and writes its cell values through that list; an unbound
	/// node keeps them in its own dictionary. Children marked as not yet loaded are loaded through
	/// the TreeList on the first access to Nodes, and check, visibility, image and expand changes
	/// are reported back to the TreeList. Whenever a column is shown, hidden or moved, the
	/// remaining visible columns are renumbered so their indexes stay consecutive from 0.
	/// </summary>
	public class TreeListNode
	{
		readonly Dictionary<TreeListColumn, object> fValues = new Dictionary<TreeListColumn, object>();
		TreeListNodes fNodes;
		bool fExpanded, fVisible = true;
		int fStateImageIndex = -1;
		CheckState fCheckState;
		internal bool ChildrenLoaded = true;

		public TreeListNode(int id, TreeListNodes owner) { Id = id; Owner = owner; TreeList = owner?.TreeList; }
		public int Id { get; internal set; }
		public TreeList TreeList { get; internal set; }
		internal TreeListNodes Owner { get; set; }
		internal object Record { get; set; }
		internal System.Windows.Forms.TreeNode ViewNode { get; set; }
		public TreeListNodes Nodes { get { if (!ChildrenLoaded) { ChildrenLoaded = true; TreeList?.LoadVirtualChildren(this); } return fNodes ?? (fNodes = new TreeListNodes(TreeList, this)); } }
		public TreeListNode ParentNode => Owner?.ParentNode;
		public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;
		public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
		public bool HasChildren => Nodes.Count > 0;
		public bool HasAsParent(TreeListNode node) { for (var p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true; return false; }
		public object Tag { get; set; }
		public int StateImageIndex { get => fStateImageIndex; set { fStateImageIndex = value; TreeList?.RefreshNode(this); } }
		public bool Focused => TreeList?.FocusedNode == this;
		public bool Selected { get => TreeList?.Selection.Contains(this) ?? false; set { if (value) TreeList?.Selection.Add(this); else TreeList?.Selection.Remove(this); } }
		public bool Visible { get => fVisible; set { if (fVisible == value) return; fVisible = value; TreeList?.OnNodeChanged(this, true); } }
		public bool Checked { get => fCheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		public CheckState CheckState { get => fCheckState; set { if (fCheckState == value) return; fCheckState = value; TreeList?.OnNodeChecked(this); } }
		public bool Expanded { get => fExpanded; set { if (fExpanded != value) TreeList?.SetExpanded(this, value); else fExpanded = value; } }
		internal void SetExpandedCore(bool value) => fExpanded = value;
		public int Index => Owner?.IndexOf(this) ?? -1;
		public TreeListNode PrevVisibleNode => TreeList?.GetNodeByVisibleIndex(TreeList.GetVisibleIndexByNode(this) - 1);

		public object GetValue(TreeListColumn column) => TreeList == null || column == null ? (column != null && fValues.TryGetValue(column, out var v) ? v : null) : TreeList.GetNodeValue(this, column);
		public object GetValue(string fieldName) => GetValue(TreeList?.Columns.ColumnByFieldName(fieldName) ?? (object)fieldName);
		public object GetValue(int columnIndex) => GetValue(columnIndex >= 0 && columnIndex < (TreeList?.Columns.Count ?? 0) ? TreeList.Columns[columnIndex] : null);
		public object GetValue(object column) => column is TreeListColumn c ? GetValue(c) : column is string s ? (TreeList?.GetRecordValue(this, s)) : column is int i ? GetValue(i) : null;
		public void SetValue(TreeListColumn column, object value) { if (column == null) return; if (TreeList == null) fValues[column] = value; else TreeList.SetNodeValue(this, column, value); }
		public void SetValue(string fieldName, object value) => SetValue(TreeList?.Columns.ColumnByFieldName(fieldName) ?? (object)fieldName, value);
		public void SetValue(int columnIndex, object value) => SetValue(TreeList?.Columns[columnIndex], value);
		public void SetValue(object column, object value) { if (column is TreeListColumn c) SetValue(c, value); else if (column is string s) TreeList?.SetRecordValue(this, s, value); else if (column is int i) SetValue(i, value); }
		internal bool TryGetStored(TreeListColumn column, out object value) => fValues.TryGetValue(column, out value);
		internal void Store(TreeListColumn column, object value) => fValues[column] = value;

		public void ExpandAll() { TreeList?.BeginUpdate(); try { Expanded = true; foreach (var n in Nodes) n.ExpandAll(); } finally { TreeList?.EndUpdate(); } }
		public void CollapseAll() { TreeList?.BeginUpdate(); try { foreach (var n in Nodes) n.CollapseAll(); Expanded = false; } finally { TreeList?.EndUpdate(); } }
		public override string ToString() => TreeList?.GetNodeText(this) ?? Id.ToString();
	}

	public class TreeListAutoFilterNode : TreeListNode
	{
		public TreeListAutoFilterNode(TreeList treeList) : base(-2, null) { TreeList = treeList; }
	}

	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		readonly List<TreeListNode> fList = new List<TreeListNode>();
		public TreeListNodes(TreeList treeList) : this(treeList, null) { }
		public TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }
		public TreeList TreeList { get; }
		public TreeListNode ParentNode { get; }
		public int Count => fList.Count;
		public TreeListNode this[int index] => fList[index];
		public TreeListNode FirstNode => fList.FirstOrDefault();
		public TreeListNode LastNode => fList.LastOrDefault();
		public int IndexOf(TreeListNode node) => fList.IndexOf(node);
		public bool Contains(TreeListNode node) => fList.Contains(node);
		public TreeListNode Add(object nodeData) => TreeList.AppendNode(nodeData, ParentNode);
		public void Remove(TreeListNode node) => TreeList?.DeleteNode(node);
		public void Clear() { foreach (var n in fList.ToList()) TreeList?.DeleteNode(n); fList.Clear(); }
		internal void AddCore(TreeListNode node) { node.Owner = this; fList.Add(node); }
		internal void InsertCore(int index, TreeListNode node) { node.Owner = this; fList.Insert(Math.Max(0, Math.Min(index, fList.Count)), node); }
		internal bool RemoveCore(TreeListNode node) => fList.Remove(node);
		internal void ClearCore() => fList.Clear();
		internal void SortCore(Comparison<TreeListNode> comparison) { var sorted = fList.OrderBy(n => n, Comparer<TreeListNode>.Create(comparison)).ToList(); fList.Clear(); fList.AddRange(sorted); }
		public IEnumerator<TreeListNode> GetEnumerator() => fList.ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public abstract class TreeListOperation
	{
		public abstract void Execute(TreeListNode node);
		public virtual bool NeedsVisitChildren(TreeListNode node) => true;
		public virtual bool NeedsFullIteration => true;
		public virtual bool CanContinueIteration(TreeListNode node) => true;
		public virtual void FinalizeOperation() { }
	}

	public class TreeListNodesIterator
	{
		readonly TreeList fTreeList;
		public TreeListNodesIterator(TreeList treeList) { fTreeList = treeList; }
		public void DoOperation(TreeListOperation operation) => DoOperation(operation, fTreeList.Nodes);
		public void DoOperation(TreeListOperation operation, TreeListNodes nodes) { Visit(operation, nodes); operation.FinalizeOperation(); }
		public void DoOperation(Action<TreeListNode> operation) { foreach (var n in All(fTreeList.Nodes)) operation(n); }
		bool Visit(TreeListOperation operation, TreeListNodes nodes)
		{
			foreach (var node in nodes)
			{
				if (!operation.CanContinueIteration(node)) return false;
				operation.Execute(node);
				if ((operation.NeedsFullIteration || operation.NeedsVisitChildren(node)) && !Visit(operation, node.Nodes)) return false;
			}
			return true;
		}
		internal static IEnumerable<TreeListNode> All(TreeListNodes nodes) { foreach (var n in nodes) { yield return n; foreach (var c in All(n.Nodes)) yield return c; } }
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public enum FixedStyle { None, Left, Right }

	public class TreeListOptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowSort { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
		public bool AllowMove { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool FixedWidth { get; set; }
	}

	public class TreeListOptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		public bool ImmediateUpdateAutoFilter { get; set; } = true;
	}

	/// <summary>
	/// In this stub IsEmpty is always true and FilterString always empty, whatever filter is set,
	/// while DevExpress reports the column's current filter here.
	/// </summary>
	public class TreeListColumnFilterInfo { public bool IsEmpty => true; public string FilterString => ""; }


	public class TreeListColumn
	{
		string fCaption, fFieldName = "";
		int fVisibleIndex = -1, fSortIndex = -1;
		bool fVisible;
		SortOrder fSortOrder;
		public TreeList TreeList { get; internal set; }
		public string Name { get; set; } = "";
		public object Tag { get; set; }
		public string FieldName { get => fFieldName; set { fFieldName = value ?? ""; TreeList?.OnColumnsChanged(); } }
		public string Caption { get => fCaption ?? ""; set { fCaption = value; TreeList?.OnColumnsChanged(); } }
		public string GetCaption() => string.IsNullOrEmpty(fCaption) ? FieldName : fCaption;
		public string CustomizationCaption { get; set; } = "";
		public string ToolTip { get; set; } = "";
		public UnboundColumnType UnboundType { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public FormatInfo Format { get; } = new FormatInfo();
		public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
		public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
		public TreeListColumnFilterInfo FilterInfo { get; } = new TreeListColumnFilterInfo();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public DevExpress.XtraGrid.ColumnFilterMode FilterMode { get; set; }
		public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
		public FixedStyle Fixed { get; set; }
		public bool ReadOnly { get => OptionsColumn.ReadOnly; set => OptionsColumn.ReadOnly = value; }
		public Image Image { get; set; }
		public int Width { get; set; } = 75;
		public int MinWidth { get; set; } = 20;
		public int VisibleWidth => Visible ? Width : 0;
		public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;
		public Type ColumnType => TreeList?.GetColumnType(this) ?? typeof(object);
		public bool Visible { get => fVisible; set { if (fVisible != value) VisibleIndex = value ? TreeList?.VisibleColumns.Count ?? 0 : -1; } }
		public int VisibleIndex
		{
			get => fVisible ? fVisibleIndex : -1;
			set
			{
				if (TreeList == null) { fVisible = value >= 0; fVisibleIndex = value; return; }
				var shown = TreeList.VisibleColumns.Where(c => c != this).ToList();
				if (value >= 0) shown.Insert(Math.Min(value, shown.Count), this);
				fVisible = value >= 0;
				if (!fVisible) fVisibleIndex = -1;
				for (int i = 0; i < shown.Count; i++) { shown[i].fVisibleIndex = i; shown[i].fVisible = true; }
				TreeList.OnColumnsChanged();
			}
		}
		public SortOrder SortOrder
		{
			get => fSortOrder;
			set { if (fSortOrder == value) return; fSortOrder = value; fSortIndex = value == SortOrder.None ? -1 : Math.Max(fSortIndex, 0); TreeList?.OnSortChanged(); }
		}
		public int SortIndex { get => fSortIndex; set { fSortIndex = value; if (value < 0) fSortOrder = SortOrder.None; else if (fSortOrder == SortOrder.None) fSortOrder = SortOrder.Ascending; TreeList?.OnSortChanged(); } }
		/// <summary>
		/// BestFit leaves Width unchanged in this stub; in DevExpress it resizes the column to fit
		/// its contents.
		/// </summary>
		public void BestFit() { }
		public override string ToString() => GetCaption();
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		readonly TreeList fTreeList;
		public TreeListColumnCollection(TreeList treeList) { fTreeList = treeList; }
		public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName);
		public TreeListColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
		public TreeListColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
		public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
		public new int Add(TreeListColumn column) { base.Add(column); return IndexOf(column); }
		public TreeListColumn AddField(string fieldName) { var c = new TreeListColumn { FieldName = fieldName }; Add(c); return c; }
		public TreeListColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
		public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
		protected override void InsertItem(int index, TreeListColumn item) { base.InsertItem(index, item); item.TreeList = fTreeList; if (item.Visible) item.VisibleIndex = item.VisibleIndex; fTreeList?.OnColumnsChanged(); }
		protected override void RemoveItem(int index) { var c = this[index]; base.RemoveItem(index); c.TreeList = null; fTreeList?.OnColumnsChanged(); }
		protected override void ClearItems() { foreach (var c in this) c.TreeList = null; base.ClearItems(); fTreeList?.OnColumnsChanged(); }
	}
}
