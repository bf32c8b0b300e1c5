// Stand-in for DevExpress XtraGrid (DevExpress.XtraGrid): the grid control that binds a data source to its views and
// shows the main view's rows in a plain WinForms DataGridView; levels, view registration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode { Default, Value, DisplayText, Custom }
	public enum ColumnFilterMode { Value, DisplayText }

	public class OptionsLayoutGrid : DevExpress.Utils.OptionsLayoutBase
	{
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
		public bool StoreAllOptions { get; set; }
		public bool StoreVisualOptions { get; set; } = true;
		public bool StoreAppearance { get; set; }
		public bool StoreDataSettings { get; set; } = true;
	}

	public class OptionsColumnLayout
	{
		public bool StoreAllOptions { get; set; }
		public bool AddNewColumns { get; set; } = true;
		public bool RemoveOldColumns { get; set; } = true;
		public bool StoreLayout { get; set; } = true;
		public bool StoreAppearance { get; set; }
	}

	public class GridLevelNodeCollection : Collection<GridLevelNode>
	{
		readonly GridLevelNode fOwner;
		internal GridLevelNodeCollection(GridLevelNode owner) { fOwner = owner; }
		public GridLevelNode Add(string relationName, BaseView template)
		{
			var node = new GridLevelNode { RelationName = relationName, LevelTemplate = template };
			Add(node);
			return node;
		}
		protected override void InsertItem(int index, GridLevelNode item) { item.Parent = fOwner; base.InsertItem(index, item); }
	}

	public class GridLevelNode
	{
		public GridLevelNode() { Nodes = new GridLevelNodeCollection(this); }
		public GridLevelNodeCollection Nodes { get; }
		public BaseView LevelTemplate { get; set; }
		public string RelationName { get; set; } = "";
		public GridLevelNode Parent { get; internal set; }
		public bool HasChildren => Nodes.Count > 0;
		public int Level => Parent == null ? -1 : Parent.Level + 1;
	}

	public class GridLevelTree : GridLevelNode { }

	public class ViewRepository
	{
		internal ViewRepository(GridControl grid) { Grid = grid; }
		internal GridControl Grid { get; }
		public ViewCollection Views => Grid.ViewCollection;
	}

	public class ViewCollection : Collection<BaseView>
	{
		readonly GridControl fGrid;
		internal ViewCollection(GridControl grid) { fGrid = grid; }
		public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
		protected override void InsertItem(int index, BaseView item)
		{
			base.InsertItem(index, item);
			if (item.GridControl != fGrid) item.GridControl = fGrid;
			fGrid.RaiseViewRegistered(item);
		}
	}

	[ToolboxItem(true)]
	public class GridControl : EditorContainer
	{
		public const int InvalidRowHandle = int.MinValue;
		public const int NewItemRowHandle = int.MinValue + 1;
		public const int AutoFilterRowHandle = int.MinValue + 2;
		object fDataSource;
		BaseView fMainView, fFocusedView;
		int fLockUpdate;
		internal readonly DataGridView Table;
		readonly InfoCollection fAvailableViews = new InfoCollection();

		public GridControl()
		{
			ViewCollection = new ViewCollection(this);
			Table = new DataGridView
			{
				Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window
			};
			Controls.Add(Table);
			RegisterAvailableViewsCore(fAvailableViews);
			Table.CellValueNeeded += (s, e) => { if (MainView is ColumnView v) e.Value = v.GetDisplayCell(e.RowIndex, e.ColumnIndex); };
			Table.CellValuePushed += (s, e) => (MainView as ColumnView)?.PushCell(e.RowIndex, e.ColumnIndex, e.Value);
			// The shown table's focus and selection reach the view; not while the grid is disposed (Mono's table clears them then).
			Table.CurrentCellChanged += (s, e) => { if (fLockUpdate == 0 && !Disposing && MainView is ColumnView v && Table.CurrentCell != null) v.OnTableFocus(Table.CurrentCell.RowIndex, Table.CurrentCell.ColumnIndex); };
			Table.SelectionChanged += (s, e) => { if (fLockUpdate == 0 && !Disposing) (MainView as ColumnView)?.OnTableSelection(Table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)); };
			// Leaving the grid leaves its row.
			Table.Leave += (s, e) => { if (fLockUpdate == 0 && !Disposing) (MainView as ColumnView)?.LeaveRow(); };
			// The width that the table gives a column (best fit, the user's dragging) is the column's own.
			Table.ColumnWidthChanged += (s, e) => { if (fLockUpdate == 0 && e.Column.Tag is Columns.GridColumn c) c.Width = e.Column.Width; };
			Table.EditingControlShowing += (s, e) => { e.Control.KeyPress -= OnEditorKeyPress; e.Control.KeyPress += OnEditorKeyPress; };
			Table.CellBeginEdit += (s, e) => { if (MainView is ColumnView v) e.Cancel = !v.CanEditCell(e.RowIndex, e.ColumnIndex); };
			Table.ColumnHeaderMouseClick += (s, e) =>
			{
				if (e.Button != MouseButtons.Right) (MainView as ColumnView)?.OnHeaderClick(e.ColumnIndex);
				else if (MainView is GridView g) g.ShowMenu(g.CalcHitInfo(Table.PointToClient(Control.MousePosition)));
			};
			// A cell whose value is a picture (a picture edit's column) shows the picture.
			Table.CellPainting += (s, e) =>
			{
				if (!(e.Value is Image image)) return;
				var r = e.CellBounds;
				int top = Math.Max(0, (r.Height - image.Height) / 2);
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
				e.Graphics.DrawImageUnscaledAndClipped(image, new Rectangle(r.X + 2, r.Y + top, r.Width - 4, r.Height - top));
				e.Handled = true;
			};
			Table.CellFormatting += (s, e) => { if (MainView is ColumnView v && e.RowIndex >= 0) v.FormatCell(e.RowIndex, e.ColumnIndex, e.CellStyle); };
			Table.MouseDown += (s, e) => MainView?.RaiseMouse(0, e);
			Table.MouseUp += (s, e) => MainView?.RaiseMouse(1, e);
			Table.MouseMove += (s, e) => MainView?.RaiseMouse(2, e);
			Table.MouseLeave += (s, e) => MainView?.RaiseMouseLeave();
			Table.CellMouseClick += (s, e) => { if (e.RowIndex >= 0) (MainView as GridView)?.RaiseRowClick(e); };
			Table.CellMouseDoubleClick += (s, e) => MainView?.RaiseDoubleClick(e);
			Table.KeyDown += (s, e) => { MainView?.RaiseKey(true, e); ProcessGridKey?.Invoke(this, e); OnKeyDown(e); };
			Table.KeyUp += (s, e) => { MainView?.RaiseKey(false, e); OnKeyUp(e); };
			Table.DataError += (s, e) => e.ThrowException = false;
			Table.AllowDrop = false;
			Table.DragOver += (s, e) => OnDragOver(e);
			Table.DragDrop += (s, e) => OnDragDrop(e);
			Table.DragEnter += (s, e) => OnDragEnter(e);
			Table.MouseClick += (s, e) => OnMouseClick(e);
		}

		// Typing in a cell modifies the view's editor (the program asks it before it leaves a screen); Enter posts the value
		// (Mono's table keeps the last row's cell in edit).
		void OnEditorKeyPress(object sender, KeyPressEventArgs e)
		{
			if (!(MainView is ColumnView v)) return;
			if (e.KeyChar == '\r') v.PostEditor(); else if (v.ActiveEditor != null) v.ActiveEditor.IsModified = true;
		}

		public GridLevelTree LevelTree { get; } = new GridLevelTree();
		public ViewCollection ViewCollection { get; }
		public ViewCollection Views => ViewCollection;
		public bool UseDisabledStatePainter { get; set; } = true;
		public bool ShowOnlyPredefinedDetails { get; set; }
		public string DataMember { get; set; } = "";
		public event ViewFocusEventHandler FocusedViewChanged;
		public event ViewOperationEventHandler ViewRegistered;
		public event EventHandler DataSourceChanged;
		public event EventHandler Load;

		public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; Table.AllowDrop = value; } }

		public virtual object DataSource
		{
			get => fDataSource;
			set
			{
				if (ReferenceEquals(fDataSource, value)) return;
				fDataSource = value;
				fMainView?.SetDataSource(value);
				OnDataSourceChanged();
			}
		}

		protected virtual void OnDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); UpdateTable(); }

		public BaseView MainView
		{
			get => fMainView;
			set
			{
				if (fMainView == value) return;
				fMainView = value;
				if (value != null)
				{
					if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
					value.GridControl = this;
					value.SetDataSource(fDataSource);
					LevelTree.LevelTemplate = value;
				}
				if (fFocusedView == null) FocusedView = value;
				UpdateTable();
			}
		}

		public BaseView DefaultView => fMainView;

		public BaseView FocusedView
		{
			get => fFocusedView ?? fMainView;
			set
			{
				if (fFocusedView == value) return;
				var old = fFocusedView;
				fFocusedView = value;
				FocusedViewChanged?.Invoke(this, new ViewFocusEventArgs(old, value));
			}
		}

		/// <summary>
		/// Only the grid view is registered here, while DevExpress also registers its other views
		/// (banded, card, layout and more); with CreateView's fallback to the first entry, any
		/// requested name yields a GridView.
		/// </summary>
		protected virtual void RegisterAvailableViewsCore(InfoCollection collection) => collection.Add(new GridInfoRegistrator());

		public BaseView CreateView(string name)
		{
			var info = fAvailableViews.FirstOrDefault(r => r.ViewName == name) ?? fAvailableViews.FirstOrDefault();
			return info?.CreateView(this);
		}

		internal void RaiseViewRegistered(BaseView view) => ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));

		/// <summary>
		/// Any point inside the client area gives the focused view in this stub, and any point
		/// outside gives null, while DevExpress returns the master or detail view actually under
		/// the point.
		/// </summary>
		public BaseView GetViewAt(Point point) => ClientRectangle.Contains(point) ? FocusedView : null;

		public void BeginUpdate() => fLockUpdate++;
		public void EndUpdate() { if (fLockUpdate > 0 && --fLockUpdate == 0) UpdateTable(); }

		public void ForceInitialize()
		{
			if (fMainView == null) MainView = CreateView("GridView");
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ForceInitialize();
			// Load: the grid is displayed for the first time, after the form's or user control's own Load that created it.
			BeginInvoke((Action)(() => { if (!IsDisposed) Load?.Invoke(this, EventArgs.Empty); }));
		}

		public event KeyEventHandler ProcessGridKey;

		// Rebuilds the shown table from the main view: its visible columns, row count, focus and selection.
		internal void UpdateTable()
		{
			if (fLockUpdate != 0 || !(MainView is ColumnView view)) return;
			fLockUpdate++;
			try
			{
				var columns = view.GetShownColumns();
				if (Table.Columns.Count != columns.Count || columns.Where((c, i) => Table.Columns[i].Tag != c).Any())
				{
					Table.Rows.Clear();
					Table.Columns.Clear();
					foreach (var c in columns)
					{
						var col = c.ColumnType == typeof(bool) && c.ColumnEdit == null
							? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
						col.HeaderText = c.GetCaption(); col.Tag = c; col.Name = c.Name; col.Width = c.Width;
						col.SortMode = DataGridViewColumnSortMode.Programmatic;
						Table.Columns.Add(col);
					}
				}
				Table.ReadOnly = !view.IsEditable;
				for (int i = 0; i < columns.Count; i++)
				{
					Table.Columns[i].HeaderText = columns[i].GetCaption();
					Table.Columns[i].Width = columns[i].Width;
					if (!Table.ReadOnly) Table.Columns[i].ReadOnly = !view.CanEditColumn(columns[i]);
					Table.Columns[i].HeaderCell.SortGlyphDirection = columns[i].SortOrder == DevExpress.Data.ColumnSortOrder.Ascending ? SortOrder.Ascending
						: columns[i].SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
				}
				Table.MultiSelect = view.IsMultiSelect;
				if (Table.Columns.Count == 0) return;
				Table.RowCount = view.RowCount;
				Table.Invalidate();
				if (view.RowCount > 0 && view.FocusedRowHandle >= 0 && view.FocusedRowHandle < view.RowCount)
				{
					int col = Math.Max(0, columns.IndexOf(view.FocusedColumnCore));
					// Mono's table can keep a current row that its row count no longer holds.
					try { Table.CurrentCell = Table.Rows[view.FocusedRowHandle].Cells[col]; } catch (InvalidOperationException) { } catch (ArgumentOutOfRangeException) { }
				}
				Table.ClearSelection();
				foreach (var h in view.GetSelectedRows()) if (h >= 0 && h < Table.RowCount) Table.Rows[h].Selected = true;
			}
			finally { fLockUpdate--; }
		}
	}

}

namespace DevExpress.XtraGrid.Registrator
{
	using DevExpress.XtraGrid.Views.Base.Handler;
	using DevExpress.XtraGrid.Views.Base.ViewInfo;

	public class InfoCollection : List<BaseInfoRegistrator> { }

	public abstract class BaseInfoRegistrator
	{
		public virtual string ViewName => "";
		public abstract BaseView CreateView(GridControl grid);
		public virtual BaseViewInfo CreateViewInfo(BaseView view) => null;
		public virtual BaseViewHandler CreateHandler(BaseView view) => null;
	}

	public class GridInfoRegistrator : BaseInfoRegistrator
	{
		public override string ViewName => "GridView";
		public override BaseView CreateView(GridControl grid) => new GridView(grid);
		public override BaseViewInfo CreateViewInfo(BaseView view) => new Views.Grid.ViewInfo.GridViewInfo(view as GridView);
		public override BaseViewHandler CreateHandler(BaseView view) => new Views.Grid.Handler.GridHandler(view as GridView);
	}
}
