/*
 * Hosts a DevExpress master-detail grid as a tree of entity rows and handles editing, deleting,
 * copying, drag-and-drop linking, context menus and saved layouts for it. The grid views raise
 * events that are routed to handlers here. Focus changes from several sources funnel into
 * RecordChanged, which reports the focused row through RowChanged. Many public events let the
 * owning screen veto, customise or carry out inserts, copies, deletes, links and editor read-only
 * rules. State shared across separate grid events, such as EditMode, CurrentRowHandle, the pending
 * new-row status and the drag flag, ties these handlers together. The constructor must run
 * InitializeComponent first, and SetDragDrop must be called once afterwards to attach the mouse
 * and drag handlers for the chosen mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Extensions;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Common.UI;
using ValidateRowEventArgs = DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
	/// <summary>
	///     Implement the TreeViewUC
	/// </summary>
	/// <subsystem>Client/UserControls/Base</subsystem>
	public partial class BaseTreeViewUC : BaseGridBaseUC, IBaseTreeViewUC, IContextMenuUC
	{
		#region Declarations

		/// <summary>
		/// Hides the base class field, so the components created in InitializeComponent are owned
		/// by this class and disposed in its Dispose.
		/// </summary>
		private new IContainer components;

		private FentavexGridControl fFentavexGridControl;
		private FentavexGridView fMainGridView;
		private ToolTipController toolTipControllerGridViewBase;
		private FentavexGridView fDetailGridView;
		private PopupMenu popupMenuBaseTreeview;

		private BarButtonItem barButtonItemNew;
		private BarButtonItem barButtonItemDelete;
		private BarButtonItem barButtonItemCopy;
		private BarManager barManagerBaseTreeview;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarLinkContainerItem barLinkContainerItem1;
		private RepositoryItemCheckEdit repositoryItemCheckEdit;
		private RepositoryItemTextEdit repositoryItemNumericEdit;
		private SimpleButton simpleButtonAdd;
		private SimpleButton simpleButtonCopy;
		private SimpleButton simpleButtonDelete;
		private SimpleButton simpleButtonExport;
		private BarButtonItem barButtonItemRemoveColumnHeaders;
		public BarButtonItem barButtonItemFindReferences;

		/// <summary>
		/// Chosen at construction. It decides whether the button bar is shown and whether New, Copy
		/// and Delete are permitted (see InitDisplaySettings). It also decides whether a manual
		/// popup menu may replace the built-in one.
		/// </summary>
		private readonly GuiView fViewMode;
		/// <summary>
		/// Fixed at construction. SetDragDrop reads it to attach handlers, and SetDefaultSorting
		/// applies sorting only in the two Copy modes.
		/// </summary>
		private readonly DragDropMode fDragDropMode;
		private bool fMultiSelectMode = true;

		/// <summary>
		/// Hit info of the last plain left press on a data row. A drag starts in
		/// GridViewBase_MouseMove only while this is set; it is cleared when the drag begins or on
		/// the next press.
		/// </summary>
		private GridHitInfo fDownHitInfo;
		private bool fAllowDeleting;
		private bool fAllowCopy;
		private bool fAllowCreateNew;
		private bool fAllowExpandCollapse = true;

		/// <summary>
		/// Scroll step the view reports while a drag is near its top or bottom edge (1 or -1).
		/// DoScrollView applies it once and then resets it to 0.
		/// </summary>
		private int fAutoScroll;
		/// <summary>
		/// Row handle that was current when a new row was requested; GridView_InitNewRow reads the
		/// row at this handle to derive the next sequence number.
		/// </summary>
		private int? fTargetRowHandle;
		/// <summary>
		/// Source entity of a copy, handed together with the fresh row to the CopyRecord handler
		/// when the grid initialises the new row.
		/// </summary>
		private IFentavexBase fCopyRecord;
		private PopupMenu fManualPopUpMenu;
		private BarButtonItem barButtonItemExpandAll;
		private BarButtonItem barButtonItemExpandRow;
		private BarButtonItem barButtonItemCollapseAll;
		private Timer timerScrollingByDraging;
		private LayoutControl layoutControlButtonsMaintenance;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlButtonAdd;
		private LayoutControlItem layoutControlButtonDelete;
		private LayoutControlItem layoutControlButtonCopy;
		private LayoutControlItem layoutControlButtonExport;

		/// <summary>
		/// Tells GridView_InitNewRow whether the pending row comes from New or Copy. It is set in
		/// AddNewRow just before the grid adds the row, because the grid event does not carry this.
		/// </summary>
		private NewRecordStatus fNewRecordStatus;
		/// <summary>
		/// True while a drag-over or drop is processed. Focus changes made by the drag then raise
		/// no RowChanged and validate no new rows.
		/// </summary>
		private bool fDragDropFlag;

		public event NewObjectEventHandler OnNewObjectAdded;
		public event NewSequenceObjectEventHandler OnNewSequenceObjectEventHandler;
		public event Copy CopyRecord;
		public event DoDeleteEventHandler DeleteRecord;
		public event DoValidateEventHandler ValidateRecord;
		public event OnChanged RowChanged;
		public event OnChanged OnRowRefocused;
		public event SetLinkEventHandler SetRecordLink;
		public event AcceptObjects AcceptRecords;
		public event SortingEventHandler OnGetDefaultSorting;
		public event AllowDelete OnAllowDelete;
		public event AllowCopy OnAllowCopy;
		public event RowCellStyleEventHandler RowCellSetStyleEvent;
		public event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;
		public event EventHandler OnDetailShownEditor;
		public event EventHandler OnMainShownEditor;
		public event AfterDeleteRecordEventHandler OnAfterDeleteRecord;
		public event BaseContainerValidateEditorEventHandler OnValidatingEditor;
		public event RowCopied RowCopied;
		public event BeforeShowingPopupMenuEventHandler OnBeforeShowingPopupMenu;
		public event AddNewObjectButtonPressedEventHandler OnAddNewObjectButtonPressed;
		public event FindAllReferencesEventHandler OnFindReferences;
		public event GrayOutGridViewItemEventHandler<IType> GrayOutRecord;

		/// <summary>
		/// This event will propagate any Ctrl-Copy key press that gets through
		/// to this data bound GridView
		/// </summary>
		/// <remarks>
		/// The advantage of this in the 'fentavexTreeviewUC is that it will set
		/// up the correct arguments 
		/// </remarks>
		public event KeyEventHandler OnCtrlCopy;

		public event KeyEventHandler OnCtrlPaste;

		public event SelectionChangedEventHandler OnSelectionChanged;

		/// <summary>
		/// Set once a saved layout has been applied or the columns have been best-fitted for the
		/// first data, so neither step repeats.
		/// </summary>
		private bool LayoutSettingsRestored { get; set; }

		#endregion Declarations

		#region PopupMenu

		/// <summary>
		/// Gets the context menu that's shown when right clicking on the main grid.
		/// </summary>
		/// <value>
		/// The context menu.
		/// </value>
		/// <remarks>
		/// If as part of an autologin project many different styles of contextual
		/// popup might be required, all built from different layouts rather than code 
		/// then using this property allows you to set it up as choose when.
		/// 
		/// Whereas the  ManualPopUpMenu property allows you to use any DevX component
		/// it is intended for use with the AutoLoginNavigator item providing a 
		/// statically defined menu
		/// </remarks>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public PopupMenu PopupMenu => GetContextMenu();

		/// <summary>
		///     Gets or sets a parameter for the command.
		/// </summary>
		/// <value>The command parameter.</value>
		public Func<IEnumerable<object>> QueryCommandParameter => GetSelectedRecords<object>;

		/// <summary>
		/// Explicit interface view of the same controller that the public GridController property
		/// exposes.
		/// </summary>
		IGridController IBaseTreeViewUC.GridController => GridController;

		/// <summary>
		/// Created in the full constructor, then disposed and set to null in Dispose; it stays null
		/// when the protected parameterless constructor is used.
		/// </summary>
		public GridController GridController { get; private set; }

		public DevExpress.XtraGrid.GridControl GridControl => fFentavexGridControl;

		public DevExpress.XtraGrid.Views.Grid.GridView GridView => fMainGridView;

		/// <summary>
		/// Rebuilt on every access from the top-level level-tree nodes. An entry is null when that
		/// node's template is not a GridView.
		/// </summary>
		public List<DevExpress.XtraGrid.Views.Grid.GridView> ChildViews => GetChildViews();

		/// <summary>
		/// Consulted only in the FormReadonly and FormReadonlyTree modes (see GetContextMenu);
		/// while it is null, the built-in popup menu is used.
		/// </summary>
		public PopupMenu ManualPopUpMenu
		{
			get { return fManualPopUpMenu; }
			set
			{
				if (value == fManualPopUpMenu) return;

				fManualPopUpMenu = value;
			}
		}

		protected LayoutControl LayoutControlButtons => layoutControlButtonsMaintenance;

		#endregion PopupMenu

		#region Constructor

		/// <summary>
		///     Initializes a new instance of the
		///     <see cref="BaseTreeViewUC" />
		///     class.
		/// </summary>
		protected BaseTreeViewUC()
		{
		}

		/// <summary>
		/// No drag-and-drop; passes Position.Below to the base through the full constructor.
		/// </summary>
		public BaseTreeViewUC(GuiView viewMode)
			: this(viewMode, DragDropMode.None)
		{
		}

		/// <summary>
		/// Defaults the position to Position.Below.
		/// </summary>
		public BaseTreeViewUC(GuiView viewMode, DragDropMode dragDropMode)
			: this(viewMode, dragDropMode, Position.Below)
		{
		}

		/// <summary>
		/// Defaults the drag mode to DragDropMode.None.
		/// </summary>
		public BaseTreeViewUC(GuiView viewMode, Position position)
			: this(viewMode, DragDropMode.None, position)
		{
		}

		/// <summary>
		///     Initializes a new instance of the
		///     <see cref="BaseTreeViewUC" />
		///     class.
		/// </summary>
		public BaseTreeViewUC(GuiView viewMode, DragDropMode dragDropMode, Position position)
			: base(position)
		{
			// The designer controls must exist before anything below touches the tooltip
			// controller, the grid or the popup menu.
			InitializeComponent();
			// Sets the duration for hints shown by this tooltip controller, including the
			// drop-refusal hints raised in CheckAcceptRecords.
			toolTipControllerGridViewBase.SetToolTipDuration(15);
			fFentavexGridControl.ToolTipController = toolTipControllerGridViewBase;
			fViewMode = viewMode;
			fDragDropMode = dragDropMode;
			// The controller is bound to this control and the grid in plain grid-view mode;
			// RemoveDelegates later detaches this class's handlers from it.
			GridController = new GridController(this, fFentavexGridControl, BaseGridUC.GridMode.GridView);
			// prevent exception when setting another contextmenu later - see https://www.devexpress.com/Support/Center/p/I27186
			fManualPopUpMenu = null;
			// Runs after the mode fields are assigned, because it reads fViewMode to choose button
			// visibility and permissions.
			InitDisplaySettings();
			// A filter change can move the focused row, so RowChanged is re-raised whenever the
			// main view's column filter changes.
			fMainGridView.ColumnFilterChanged += GridViewColumnFilterChanged;
		}

		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// Exports all grid data to Excel.
		/// </summary>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public void ExportToExcel()
		{
			// Exports the main view; the file name comes from the base class.
			GridHelper.ExportToExcel(fMainGridView, GetExportFileName());
		}

		/// <summary>
		/// Deletes the objects.
		/// </summary>
		public void DeleteObjects()
		{
			// Runs the same confirmation, validation and deletion path as the Delete button, popup
			// item and key.
			DeleteRows();
		}

		/// <summary>
		/// Adds an object.
		/// </summary>
		public void AddObject()
		{
			// Same path as the New button. Pending edits are saved first, and
			// OnAddNewObjectButtonPressed may take over the add.
			AddRow();
		}

		/// <summary>
		/// Copies an object.
		/// </summary>
		public void CopyObject()
		{
			// Same path as the Copy button: it copies only the first selected row of the main
			// view.
			CopyRow();
		}

		/// <summary>
		///     Returns list of the selected records.
		/// </summary>
		/// <returns></returns>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public List<T> GetSelectedRecords<T>() where T : class
		{
			return fFentavexGridControl.GetSelectedRows<T>();
		}

		/// <summary>
		///     Returns list of the selected records.
		/// </summary>
		/// <returns></returns>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public List<IFentavexBase> GetSelectedRecords()
		{
			return fFentavexGridControl.GetSelectedRows<IFentavexBase>();
		}

		/// <summary>
		///     Returns the focused record.
		/// </summary>
		/// <returns></returns>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public T GetFocusedRecord<T>() where T : class
		{
			return fFentavexGridControl.GetFocusedRow<T>();
		}

		/// <summary>
		///     Returns the focused record.
		/// </summary>
		/// <returns></returns>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public IFentavexBase GetFocusedRecord()
		{
			return fFentavexGridControl.GetFocusedRow<IFentavexBase>();
		}

		/// <summary>
		/// Reloads  detail views.
		/// </summary>
		public void ReloadDetailViews()
		{
			// Starts the recursive layout refresh at the main view.
			ReloadDetailViews(fMainGridView);
		}

		#endregion Public Methods

		#region Protected methods and properties

		protected override bool GetIsModified()
		{
			// Counts as modified when the focused view, main or detail, has an open editor or sits
			// on its new-item row. A focused view that is not a GridView counts as unmodified.
			return fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView view &&
			       (view.IsEditing || view.IsNewItemRow(view.FocusedRowHandle));
		}

		protected override bool DoSaveModifications()
		{
			// Precondition: the focused view must be a GridView, or the cast throws.
			var view = (DevExpress.XtraGrid.Views.Grid.GridView) fFentavexGridControl.FocusedView;
			// Closing the editor posts its value to the row before the row is committed. Dropping
			// EditMode makes GridView_ShowingEditor refuse new editors.
			view.CloseEditor();
			EditMode = false;
			// Commits the main view's current row, which can run row validation with its wait
			// dialog; the dialog is therefore closed right after.
			GridView.UpdateCurrentRow();
			// Close WaitDialog from OnValidateRow
			DialogProgress.CloseForm();
			// The validation result of the focused view decides whether callers such as AddRow and
			// RowLostFocus carry on.
			return ValidateView(view);
		}

		protected override void HandleInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			// Tells the grid to take no action of its own when a row is invalid; the error is left
			// to this control's validation.
			e.ExceptionMode = ExceptionMode.NoAction;
		}

		#endregion Protected methods and properties

		#region private methods

		private void ReloadDetailViews(DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			// Visits every row and, depth-first, every existing detail view below it, asking each
			// to re-lay itself out. Rows without relations are skipped.
			for (var i = 0; i < gridView.RowCount; i++)
			{
				var relationCount = gridView.GetRelationCount(i);
				if (relationCount == 0) continue;
				// Relations are visited from last to first, and only detail views that exist and
				// are GridViews are touched.
				for (var j = relationCount - 1; j >= 0; j--)
				{
					if (!(gridView.GetDetailView(i, j) is DevExpress.XtraGrid.Views.Grid.GridView detailView))
						continue;
					detailView.LayoutChanged();
					ReloadDetailViews(detailView);
				}
			}
		}

		/// <summary>
		/// Sets the first row active.
		/// </summary>
		public void SetFirstRowActive()
		{
			// Selects and focuses row 0 and reports it; other rows that were selected stay
			// selected.
			fMainGridView.SelectRow(0);
			fMainGridView.MoveFirst();
			RecordChanged();
		}

		/// <summary>
		///     Sets the active record based on searched object.
		/// </summary>
		/// <param name="activeObject">Object that should focused row is set to.</param>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public void SetActiveRow(IFentavexBase activeObject)
		{
			// A non-null argument that is not the concrete entity type becomes null here, so the
			// call then behaves as if nothing matched.
			var fentavexBase = activeObject as FentavexBase;
			SetActiveRow(fentavexBase, fMainGridView);
		}

		/// <summary>
		///     Sets the active record based on searched object.
		/// </summary>
		/// <param name="activeObject">Object that should focused row is set to.</param>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public void SetActiveRow(FentavexBase activeObject, DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			var found = false;
			if (activeObject != null)
			{
				// Scans data rows by Equals from handle 0 upward. The first match becomes the only
				// selected row and the focused row.
				for (var i = 0; i < view.DataRowCount; i++)
				{
					if (!view.GetRow(i).Equals(activeObject))
						continue;
					foreach (var rowHandle in view.GetSelectedRows())
					{
						view.UnselectRow(rowHandle);
					}

					view.FocusedRowHandle = i;
					view.SelectRow(i);
					found = true;
					break;
				}
			}

			// When nothing matches, or the argument is null, focus falls back to the first row if
			// the view has any rows.
			if (found == false && view.RowCount > 0)
			{
				view.MoveFirst();
			}

			// RowChanged is raised in every case, whether or not a match was found.
			RecordChanged();
		}

		/// <summary>
		/// Begins data updating in gridView, preventing gridView from repainting until EndUpdate is called.
		/// </summary>
		/// <remarks>
		/// Calling BeginUpdate method sets Loading to True and resets any sorting and grouping to their original state.
		/// https://documentation.devexpress.com/WindowsForms/114765/Controls-and-Libraries/Data-Grid/Bound-Mode-Features/Sorting-and-Grouping-in-DataSource-Mode
		/// </remarks>
		public void DetailViewBeginUpdate()
		{
			fDetailGridView.BeginUpdate();
		}

		/// <summary>
		/// Ends data updating and makes gridView repaint its data.
		/// </summary>
		public void DetailViewEndUpdate()
		{
			fDetailGridView.EndUpdate();
		}

		/// <summary>
		/// Sets the active detail row.
		/// </summary>
		/// <param name="activeObject">The active object.</param>
		/// <param name="startRowHandle">The start row handle.</param>
		/// <returns>Found GridView.</returns>
		private DevExpress.XtraGrid.Views.Grid.GridView SetActiveDetailRow(IFentavexBase activeObject, int startRowHandle)
		{
			// The search starts in whichever view has focus, not always the main view. Repainting
			// is held off and a wait cursor is shown until it ends, including on exceptions.
			var inspectedView = (ColumnView) fMainGridView.GridControl.FocusedView;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				inspectedView.BeginUpdate();
				return GetAndNavigateToDetailView(inspectedView, activeObject, string.Empty, startRowHandle);
			}
			finally
			{
				inspectedView.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		private DevExpress.XtraGrid.Views.Grid.GridView GetAndNavigateToDetailView(ColumnView inspectedView,
			IFentavexBase fentavexBase,
			string relationName,
			int startRowHandle)
		{
			// A missing detail view ends this branch of the search.
			if (inspectedView == null)
			{
				return null;
			}

			var visibilityView = inspectedView as DevExpress.XtraGrid.Views.Grid.GridView;
			// A GridView counts only data rows, so group rows are not iterated; other column views
			// fall back to RowCount.
			var count = visibilityView?.DataRowCount ?? inspectedView.RowCount;
			// Depth-first search. For each row from startRowHandle, the view is first scanned for
			// the object. If it is absent, each relation of that row is expanded, its detail is
			// searched from row 0, and the relation is collapsed again when nothing is found. Only
			// the path to the match stays open.
			for (var rowHandle = startRowHandle; rowHandle < count; rowHandle++)
			{
				// An empty relation name is passed throughout, so FindViewAndSelectObject never
				// rejects a view by its level name.
				var foundView = FindViewAndSelectObject(inspectedView as DevExpress.XtraGrid.Views.Grid.GridView,
					fentavexBase,
					relationName);
				if (foundView != null)
				{
					return foundView;
				}

				if (visibilityView == null) continue;
				var relationCount = visibilityView.GetRelationCount(rowHandle);

				for (var relationIndex = 0; relationIndex < relationCount; relationIndex++)
				{
					visibilityView.SetMasterRowExpandedEx(rowHandle, relationIndex, true);

					foundView = GetAndNavigateToDetailView((ColumnView) visibilityView.GetDetailView(rowHandle, relationIndex),
						fentavexBase,
						relationName,
						0);

					if (foundView != null)
					{
						return foundView;
					}

					visibilityView.SetMasterRowExpandedEx(rowHandle, relationIndex, false);
				}
			}

			return null;
		}

		public override void RemoveDelegates()
		{
			// Detaches the data source and the handlers this class added so the control can be
			// released; the base class then removes its own.
			if (this.GridControl != null)
			{
				this.GridControl.FocusedViewChanged -= this.GridControlBaseTreeView_FocusedViewChanged;
				this.GridControl.DataSource = null;
			}

			if (GridController != null)
			{
				GridController.DoCustomUnboundColumnData -= this.GridController_DoCustomUnboundColumnData;
				GridController.OnGetXpoCellValueType -= this.GridController_OnGetXpoCellValueType;
				GridController.OnLookupValueXpoChanging -= this.LookupValueXpoChanging;
			}

			// The null check only skips work when nobody is subscribed; removing the handler is
			// harmless even if it was never added.
			if (this.RowChanged != null)
			{
				this.RowChanged -= HandleDetailRowChanged;
			}

			base.RemoveDelegates();
		}

		public void SetDragDrop()
		{
			// Call once after construction. Each call adds the handlers again, so a second call
			// would make every drag and click fire twice.
			switch (fDragDropMode)
			{
				// Move: every level template, at any depth, gets mouse-down and mouse-move so
				// drags can start from detail rows; dropping onto this grid is switched off.
				case DragDropMode.Move:
					ConnectNodeMouseEvents(fMainGridView.GridControl.LevelTree.Nodes);
					fFentavexGridControl.AllowDrop = false;
					break;
				// Copy: drags start only from the main view, and drops onto this grid are
				// accepted.
				case DragDropMode.Copy:
					fMainGridView.MouseMove += GridViewBase_MouseMove;
					fFentavexGridControl.DragDrop += GridControlBaseTreeView_DragDrop;
					fFentavexGridControl.DragOver += GridControlBaseTreeView_DragOver;
					fFentavexGridControl.AllowDrop = true;
					break;
				// CopyFromDetail: combines both, so drags start from any view and drops onto this
				// grid are accepted.
				case DragDropMode.CopyFromDetail:
					ConnectNodeMouseEvents(fMainGridView.GridControl.LevelTree.Nodes);
					fMainGridView.MouseMove += GridViewBase_MouseMove;
					fFentavexGridControl.DragDrop += GridControlBaseTreeView_DragDrop;
					fFentavexGridControl.DragOver += GridControlBaseTreeView_DragOver;
					fFentavexGridControl.AllowDrop = true;
					break;
				// No drag mode: only top-level detail templates get a mouse-down handler, which is
				// used only to raise OnRowRefocused.
				default:
					foreach (GridLevelNode gle in fMainGridView.GridControl.LevelTree.Nodes)
					{
						gle.LevelTemplate.MouseDown += this.DetailGrid_MouseDown;
					}

					break;
			}

			// In every mode the main view records drag origins and reports re-clicks on the
			// focused row.
			fMainGridView.MouseDown += this.GridViewBase_MouseDown;
		}

		/// <summary>
		///     If sets true, then it enables copy button (full screen mode)
		///     and 'Copy' item in PopUpMenu
		/// </summary>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public bool AllowCopy
		{
			get { return fAllowCopy; }
			set
			{
				// Assigning the same value does nothing. A change updates both the layout button
				// and the popup item at once.
				if (fAllowCopy == value) return;

				fAllowCopy = value;
				ShowCopyButton(fAllowCopy);
			}
		}

		/// <summary>
		/// If true collapse / expand buttons will be displayed in the popup menu
		/// </summary>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public bool AllowExpandCollapse
		{
			get { return fAllowExpandCollapse; }
			set
			{
				if (fAllowExpandCollapse == value) return;

				fAllowExpandCollapse = value;
				ShowCollapseExpandButtons(fAllowExpandCollapse);
			}
		}

		/// <summary>
		/// Set whether multiple selectable rows can be highlighted or not.
		/// </summary>
		/// <value></value>
		/// <subsystem>Client/UserControls/Base</subsystem>
		public bool MultiSelectMode
		{
			get { return fMultiSelectMode; }
			set
			{
				// Only the main view's MultiSelect follows this; the detail view keeps its
				// designer setting.
				if (fMultiSelectMode == value) return;

				fMultiSelectMode = value;
				SetMultiSelectMode(fMultiSelectMode);
			}
		}

		#region button handlers

		/// <summary>
		/// Handles the ItemClick event of the barButtonItemFindReferences control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		public void barButtonItemFindReferences_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Passes the focused record, which may be null. The menu item is visible only when
			// OnFindReferences has a subscriber (see SetFindReferencesAppearance).
			OnFindReferences?.Invoke(this, new FindAllReferencesEventArgs(GetFocusedRecord(), true));
		}

		#endregion button handlers

		#region private methods

		private List<DevExpress.XtraGrid.Views.Grid.GridView> GetChildViews()
		{
			return fMainGridView.GridControl.LevelTree.Nodes.Select(x => x.LevelTemplate as DevExpress.XtraGrid.Views.Grid.GridView).ToList();
		}

		private void InitDisplaySettings()
		{
			// Main shows the New/Delete/Copy/Export button bar, and the three read-only modes hide
			// it. Any other mode leaves the designer state.
			switch (fViewMode)
			{
				case GuiView.Main:
					layoutControlButtonsMaintenance.Visible = true;
					popupMenuBaseTreeview.Manager.Form = null; // set menus to default creation logic - see https://www.devexpress.com/Support/Center/p/I27186
					break;
				case GuiView.Readonly:
				case GuiView.FormReadonly:
				case GuiView.FormReadonlyTree:
					layoutControlButtonsMaintenance.Visible = false;
					popupMenuBaseTreeview.Manager.Form = null; // set menus to default creation logic - see https://www.devexpress.com/Support/Center/p/I27186
					break;
			}
			// The three permissions are written to the fields, not through the properties, so no
			// visibility changes here; the popup applies them each time it opens. For example,
			// FormReadonlyTree hides the button bar but still allows New, Copy and Delete from the
			// menu.
			fAllowCopy = fAllowDeleting = fAllowCreateNew = fViewMode == GuiView.Main || fViewMode == GuiView.FormReadonlyTree;
			fMainGridView.OptionsView.RowAutoHeight = false;
			fDetailGridView.OptionsView.RowAutoHeight = false;
			// Each view the grid registers, including detail views created at run time, gets the
			// same detail height.
			fFentavexGridControl.ViewRegistered += this.Tree_ViewRegistered;
			// Both Load and DataSourceChanged try the first-show best fit, since either event can
			// come last.
			fFentavexGridControl.Load += GridControlOnLoad;
			fFentavexGridControl.DataSourceChanged += this.GridControlDataSourceChanged;
			layoutControlButtonsMaintenance.AutoSize = true;
			layoutControlButtonsMaintenance.AutoScroll = false;
			CausesValidation = false;
		}

		private void Tree_ViewRegistered(object sender, ViewOperationEventArgs e)
		{
			var gridView = e.View as DevExpress.XtraGrid.Views.Grid.GridView;
			if (gridView == null)
				return;
			// Lets a detail area grow to 1000 pixels before it scrolls, so nested details are not
			// squeezed.
			gridView.DetailHeight = 1000;
		}

		private void SetMultiSelectMode(bool multiSelectMode)
		{
			fMainGridView.OptionsSelection.MultiSelect = multiSelectMode;
		}

		private void GridViewColumnFilterChanged(object sender, EventArgs e)
		{
			RecordChanged();
		}

		private void ConnectNodeMouseEvents(GridLevelNodeCollection nodes)
		{
			foreach (GridLevelNode gle in nodes)
			{
				// Recurses through the whole level tree. Templates that are not GridViews are
				// skipped, but their child nodes are skipped with them.
				var gridView = gle.LevelTemplate as DevExpress.XtraGrid.Views.Grid.GridView;
				if (gridView == null)
					continue;
				gridView.MouseDown += this.GridViewBase_MouseDown;
				gridView.MouseMove += this.GridViewBase_MouseMove;
				if (gle.HasChildren)
				{
					ConnectNodeMouseEvents(gle.Nodes);
				}
			}
		}

		private void GridViewBase_MouseDown(object sender, MouseEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
				return;
			// A new press always forgets any earlier drag origin.
			fDownHitInfo = null;
			var info = view.CalcHitInfo(new Point(e.X, e.Y));
			// A press outside any row, such as on a header or empty space, leaves edit mode and
			// closes the open editor.
			if (GridHelper.GridHitTestIsInRow(info.HitTest) == false)
			{
				EditMode = false;
				view.CloseEditor();
				return;
			}

			// With a modifier key held, the press is left to the grid's own multi-selection: no
			// drag origin is kept and no refocus is reported.
			if (Control.ModifierKeys != Keys.None)
				return;
			// Only left presses on data rows (non-negative handles) can start a drag. The new-item
			// row and group rows have negative handles.
			if (e.Button == MouseButtons.Left && info.RowHandle >= 0)
				fDownHitInfo = info;
			DoRowRefocused(view, info);
		}

		private void DetailGrid_MouseDown(object sender, MouseEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
				return;
			var info = view.CalcHitInfo(new Point(e.X, e.Y));
			DoRowRefocused(view, info);
		}

		private void DoRowRefocused(DevExpress.XtraGrid.Views.Grid.GridView view, GridHitInfo hitInfo)
		{
			// Reports only when the clicked row is the row already recorded as current and holds
			// the same object as the focused record. A second click on the focused row is
			// reported; a move to another row is not.
			if (OnRowRefocused == null) return;

			if (hitInfo.RowHandle != CurrentRowHandle)
				return;

			if (view.GetRow(hitInfo.RowHandle) is FentavexBase fentavexBase && fentavexBase == GetFocusedRecord())
			{
				OnRowRefocused?.Invoke(view, fentavexBase);
			}
		}

		private void GridViewBase_MouseMove(object sender, MouseEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
				return;

			if (e.Button != MouseButtons.Left || fDownHitInfo == null)
				return;

			// The drag starts only once the pointer leaves the system drag rectangle centred on
			// the press point. With a 4x4 drag size and a press at (100,50), the rectangle covers
			// x 98 to 101 and y 48 to 51. Moving to (101,51) does nothing; moving to (102,50)
			// starts the drag.
			var dragSize = SystemInformation.DragSize;
			var dragRect = new Rectangle(new Point(fDownHitInfo.HitPoint.X - dragSize.Width/2,
				fDownHitInfo.HitPoint.Y - dragSize.Height/2), dragSize);
			if (dragRect.Contains(new Point(e.X, e.Y))) return;
			// DoDragDrop blocks until the drop completes. Afterwards the origin is cleared and the
			// mouse event is marked handled so the grid does not process it further.
			view.GridControl.DoDragDrop(GetDragData(view), DragDropEffects.All);

			fDownHitInfo = null;
			DXMouseEventArgs.GetMouseArgs(e).Handled = true;
		}

		/// <summary>
		///     Returns  a data that should be transported.
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		private DragObject GetDragData(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			return new DragObject(view.GridControl, GetSelectedData(view));
		}

		private List<IFentavexBase> GetSelectedData(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			// Rows that are not entities become null entries in the payload; a null selection
			// gives an empty list.
			var res = view.GetSelectedRows();
			if (res == null) return new List<IFentavexBase>();

			var list = new List<IFentavexBase>(res.Length);
			list.AddRange(res.Select(rowHandle =>
				view.GetRow(rowHandle) as IFentavexBase));

			return list;
		}

		private void GridControlBaseTreeView_DragOver(object sender, DragEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.GridControl gridControl)) return;
			try
			{
				// The flag stays on while the hovered row is focused, so that focus change raises
				// no RowChanged and validates no new row; finally clears it even after an error.
				fDragDropFlag = true;
				var point = gridControl.PointToClient(new Point(e.X, e.Y));

				var view = gridControl.GetViewAt(point) as DevExpress.XtraGrid.Views.Grid.GridView;
				if (view != null)
				{
					// While the hovered view or any top-level detail template has column errors,
					// the method returns without setting a drop effect.
					if (view.HasColumnErrors || ChildViews.Any(x => x.HasColumnErrors))
						return;
				}
				switch (fDragDropMode)
				{
					// Move mode only checks that the payload is a DragObject and shows the Copy
					// cursor; no row-level acceptance is asked for.
					case DragDropMode.Move:
						e.Effect = e.Data.GetDataPresent(typeof (DragObject))
							? DragDropEffects.Copy
							: DragDropEffects.None;
						break;
					case DragDropMode.Copy:
					case DragDropMode.CopyFromDetail:
						GridViewDragDrop(e, view, gridControl, point);
						break;
				}
			}
			catch (Exception ex)
			{
				// Exceptions go to the shared handler instead of escaping into the drag loop.
				TmExceptionHandler.ManageException(ex);
			}
			finally
			{
				fDragDropFlag = false;
			}
		}

		private void GridViewDragDrop(DragEventArgs e,
			DevExpress.XtraGrid.Views.Grid.GridView view,
			DevExpress.XtraGrid.GridControl gridControl,
			Point point)
		{
			if (view == null) return;

			// The hovered view and row are focused as the pointer moves, so the highlighted row is
			// the one the drop will target.
			gridControl.FocusedView = view;
			FentavexBase fentavexBase = null;
			var gridView = view;
			var row = gridView.CalcHitInfo(point);
			if (row.InRow)
			{
				UnselectSelectedRows(gridView);
				gridView.FocusedRowHandle = row.RowHandle;
				fentavexBase = gridView.GetRow(gridView.FocusedRowHandle) as FentavexBase;
			}

			// Near the top or bottom edge the step is 1 or -1: the scroll timer starts and no
			// effect is set this round. Elsewhere the timer stops and the target is checked.
			fAutoScroll = view.GetAutoScrollStep(point);
			if (fAutoScroll == 1 || fAutoScroll == -1)
			{
				timerScrollingByDraging.Start();
				return;
			}

			timerScrollingByDraging.Stop();
			IDragObject dragObject = new DragDropHelper(new TreeListHelper()).GetDraggedData(e.Data);

			// Refused when no entity row is under the cursor or AcceptRecords declines. An
			// accepted drop shows Move when the data came from this same grid, and Copy when it
			// came from elsewhere.
			if (fentavexBase != null && CheckAcceptRecords(dragObject, fentavexBase, new Point(e.X, e.Y)))
			{
				e.Effect = dragObject?.Source == view.GridControl ? DragDropEffects.Move : DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void UnselectSelectedRows(DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			foreach (var selectedRowHandle in gridView.GetSelectedRows())
			{
				gridView.UnselectRow(selectedRowHandle);
			}
		}

		private bool CheckAcceptRecords(IDragObject dragObject, IFentavexBase target, Point cursorPosition)
		{
			// With no AcceptRecords subscriber, every drop is refused.
			if (AcceptRecords == null) return false;

			var e = new AcceptObjectsEventArgs(dragObject, target);
			var retval = AcceptRecords(fFentavexGridControl, e);

			// A refusal that carries messages shows them as a hint at the cursor's screen
			// position; any other outcome hides a previous hint.
			if (!retval && e.ErrorMessages.IsNotNullOrEmpty())
			{
				toolTipControllerGridViewBase.ShowHint(e.ErrorMessages, cursorPosition);
			}
			else
			{
				toolTipControllerGridViewBase.HideHint();
			}

			return retval;
		}

		private void GridControlBaseTreeView_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				fDragDropFlag = true;
				object target = null;
				var rowHandle = 0;

				if (!(sender is DevExpress.XtraGrid.GridControl gridControl))
					return;

				var point = gridControl.PointToClient(new Point(e.X, e.Y));
				var view = gridControl.GetViewAt(point);
				gridControl.FocusedView = view;

				// Only a GridView yields a target row. Otherwise target stays null, the drop is
				// refused and rowHandle stays 0.
				if (view is DevExpress.XtraGrid.Views.Grid.GridView gridView)
				{
					rowHandle = gridView.CalcHitInfo(point).RowHandle;
					target = gridView.GetRow(rowHandle);
				}

				if (target != null)
				{
					IDragObject dragObject = new DragDropHelper(new TreeListHelper()).GetDraggedData(e.Data);
					// Sorting is applied before linking so the items the handler adds appear in
					// the default order when the view refreshes.
					SetDefaultSorting();
					// DoSetLink returns null when no SetRecordLink handler is attached, and that
					// counts as nothing linked.
					var eventArgs = DoSetLink(dragObject, target as IFentavexBase);
					if (eventArgs?.LinkedItems != null && eventArgs.LinkedItems.Count > 0)
					{
						// The first linked item is searched from the drop row onward, expanding
						// details as needed. The found view is re-laid out and RowChanged is
						// raised directly, because RecordChanged stays silent while the drag flag
						// is set.
						var detailView = SetActiveDetailRow(eventArgs.LinkedItems[0] as IFentavexBase, rowHandle);
						if (detailView != null)
						{
							detailView.LayoutChanged();
							RowChanged?.Invoke(detailView, eventArgs.LinkedItems[0] as FentavexBase);
						}

						// On request, each linked item is focused in turn and validated in the
						// found view; nothing happens when no view was found.
						if (eventArgs.ValidateAfterLink)
						{
							ValidateRows(detailView, eventArgs.LinkedItems);
						}
					}

					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			catch (Exception ex)
			{
				TmExceptionHandler.ManageException(ex);
			}
			finally
			{
				fDragDropFlag = false;
			}
		}

		#region SaveLayout

		private List<LayoutSetting> SaveViewNodesLayout(GridLevelNodeCollection nodes, List<LayoutSetting> layout)
		{
			// Child nodes are saved before their parent, all into the same list that is returned;
			// each entry is named by BuildNodeSettingName.
			foreach (GridLevelNode gle in nodes)
			{
				if (gle.HasChildren)
				{
					SaveViewNodesLayout(gle.Nodes, layout);
				}

				var tmpView = gle.LevelTemplate as DevExpress.XtraGrid.Views.Grid.GridView;
				layout.Add(SaveViewLayout(tmpView, BuildNodeSettingName(gle)));
			}

			return layout;
		}

		private LayoutSetting SaveViewLayout(DevExpress.XtraGrid.Views.Grid.GridView gridView, string settingName)
		{
			using (var memoryStream = new MemoryStream())
			{
				gridView.SaveLayoutToStream(memoryStream);
				// Each entry holds the user-setting form name, this control's Name, the setting
				// name and the serialized layout bytes.
				return new LayoutSetting(UserSettingFormName, Name, settingName, memoryStream.ToArray());
			}
		}

		#endregion SaveLayout

		#region RestoreLayout

		private bool RestoreViewLayout(DevExpress.XtraGrid.Views.Grid.GridView gridView,
			LayoutSetting setting,
			string settingName)
		{
			// Applies only a setting with this exact name that holds data; otherwise it returns
			// false so the caller tries the next view.
			if (setting == null || setting.SettingName != settingName || setting.HasSetting == false) return false;

			bool detailsAreExpanded;

			using (var memoryStream = new MemoryStream(setting.Layout))
			{
				GridViewStoreLayoutHelper.RestoreLayoutFromStream(gridView, memoryStream);
			}

			// After the restore, the detail options are forced back on, since the stored layout
			// may carry other values.
			GridHelper.SetGridFirstRow(gridView);
			gridView.OptionsDetail.AllowExpandEmptyDetails = true;
			gridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
			gridView.OptionsDetail.EnableDetailToolTip = true;
			// The auto-filter row is refilled from the restored filter. The active-filter switch,
			// held in detailsAreExpanded, is written back afterwards so that call leaves it as
			// restored.
			detailsAreExpanded = gridView.ActiveFilterEnabled;
			gridView.GuessAutoFilterRowValuesFromFilter();
			gridView.ActiveFilterEnabled = detailsAreExpanded;
			GridLayoutHelper.ApplyDefaultDisplaySettings(gridView);

			return true;
		}

		private bool RestoreViewNodesLayout(GridLevelNodeCollection nodes, LayoutSetting settings)
		{
			foreach (GridLevelNode gle in nodes)
			{
				// Depth-first over the level tree, descendants before the node itself. It stops at
				// the first view the single setting applies to.
				if (gle.HasChildren && RestoreViewNodesLayout(gle.Nodes, settings))
				{
					return true;
				}

				var tmpView = gle.LevelTemplate as DevExpress.XtraGrid.Views.Grid.GridView;
				var nodeSettingName = BuildNodeSettingName(gle);
				if (RestoreViewLayout(tmpView, settings, nodeSettingName))
				{
					return true;
				}
			}

			return false;
		}

		#endregion RestoreLayout

		private SetLinkEventArgs DoSetLink(IDragObject dragObject, IFentavexBase target)
		{
			// Returns null without a subscriber; the drop code treats that as no links made.
			if (SetRecordLink == null) return null;

			var e = new SetLinkEventArgs(dragObject, target);
			SetRecordLink(fFentavexGridControl, e);
			return e;
		}

		#region Events

		#region KeyDown

		/// <summary>
		/// Processes the grid key.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
		private void GridControlBaseTreeView_ProcessGridKey(object sender, KeyEventArgs e)
		{
			// Keys are ignored while the main view's focused row is a group row, or when focus is
			// not in a GridView.
			if (fMainGridView.IsGroupRow(fMainGridView.FocusedRowHandle) || !(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView)) return;

			switch (e.KeyCode)
			{
				// F2 turns on EditMode, which GridView_ShowingEditor requires, and then opens the
				// editor. SetFocusNewRow and SetEditMode send a synthetic F2 for the same effect.
				case Keys.F2:
					EditMode = true;
					gridView.ShowEditor();
					e.Handled = true;
					break;
				// F5 reloads from the database and returns early, skipping the CurrentRowHandle
				// update below.
				case Keys.F5:
					ReloadDataDb();
					return;
				case Keys.Delete:
					// Deletes only with no Ctrl or Alt held, when deleting is allowed and no cell
					// is being edited; Delete inside an editor therefore still edits text.
					if (!e.Control && !e.Alt && fAllowDeleting && !gridView.IsEditing)
					{
						DeleteRows();
						e.Handled = true;
					}

					break;
				case Keys.Escape:
					ProcessEscapeKey(gridView);
					break;
				case Keys.C:
					if (e.Control)
					{
						OnCtrlCopy?.Invoke(sender, e);
					}

					break;
				case Keys.V:
					if (e.Control)
					{
						OnCtrlPaste?.Invoke(sender, e);
					}

					break;
			}

			// Records the focused row after each handled key, so DoRowRefocused and the new-row
			// logic compare against the latest row.
			CurrentRowHandle = gridView.FocusedRowHandle;
		}

		private void ProcessEscapeKey(DevExpress.XtraGrid.Views.Grid.GridView focusedView)
		{
			// Null when the focused row is not removable; such rows go to the cancel branch below.
			var focusedRow = focusedView.GetFocusedRow() as IRemovable;

			// If a new detail row is stil in edit mode, we remove this row and after this we don't go into
			// the ESC-MDI-childform event. This is because adding a new detail row and saving this, and the
			// posibility to then add a new one with the expandable plus sign DevEx-gridview is disabled in that case.
			if (focusedView.IsDetailView && focusedRow is FentavexBase fentavexBase && fentavexBase.IsNew)
			{
				// The focused handle is kept and reselected after the removal, so focus stays at
				// the same position, which now holds the next row.
				var selectedRow = focusedView.FocusedRowHandle;
				focusedRow.Remove();
				focusedView.SelectRow(selectedRow);
				focusedView.FocusedRowHandle = selectedRow;
			}
			else if (focusedView.IsEditing || focusedView.IsNewItemRow(focusedView.FocusedRowHandle))
			{
				// Otherwise an open edit or new-item row is cancelled, CancelAll is called on the
				// data service, edit mode ends and the new-row display is switched off.
				focusedView.CancelUpdateCurrentRow();
				ServiceLocator.Get<Interface.BusinessLayer.Service.IDataService>().CancelAll();
				EditMode = false;
				SetNewRowDisplay(false, fMainGridView);
			}
		}

		#endregion KeyDown

		/// <summary>
		/// Finds the view and selects the object.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="activeObject">The active object.</param>
		/// <param name="relationName">Name of the relation.</param>
		/// <returns>View to which object belongs, otherwise null.</returns>
		private DevExpress.XtraGrid.Views.Grid.GridView FindViewAndSelectObject(DevExpress.XtraGrid.Views.Grid.GridView view,
			IFentavexBase activeObject,
			string relationName)
		{
			// A non-empty relation name limits the search to views of that level; an empty one
			// accepts any view.
			if (view.LevelName != relationName && relationName.IsNotNullOrEmpty())
			{
				return null;
			}

			for (var i = 0; i < view.RowCount; i++)
			{
				// A row that holds no IFentavexBase, such as a group row, ends the search in this
				// view.
				if (!(view.GetRow(i) is IFentavexBase fentavexBase))
				{
					return null;
				}

				// Rows are matched by global id, not by reference.
				if (fentavexBase.GetGlobalId() != activeObject.GetGlobalId()) continue;
				// A match becomes the only selection and the focused row, and it is scrolled into
				// view if hidden.
				view.ClearSelection();
				view.Focus();
				view.FocusedRowHandle = i;
				view.SelectRow(view.FocusedRowHandle);
				if (view.IsRowVisible(i) != RowVisibleState.Visible)
				{
					view.MakeRowVisible(i);
				}

				return view;
			}

			return null;
		}

		private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// During incremental search the selection follows the focused row and replaces any
			// earlier selection; this is skipped while a drag is running.
			if (fDragDropFlag == false)
			{
				var focusedView = fFentavexGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
				if (focusedView != null && focusedView.State == GridState.IncrementalSearch)
				{
					focusedView.ClearSelection();
					focusedView.SelectRow(e.FocusedRowHandle);
				}
			}

			RecordChanged();
		}

		private void SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			OnSelectionChanged?.Invoke(sender, e);
		}

		private void RecordChanged()
		{
			// Reports nothing during a drag, without a subscriber, or when focus is not in a
			// GridView. Otherwise CurrentRowHandle is updated and the row is sent, as null when it
			// is not an entity.
			if (fDragDropFlag || RowChanged == null || !(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView view)) return;
			CurrentRowHandle = view.FocusedRowHandle;
			RowChanged(view, view.GetRow(CurrentRowHandle) as FentavexBase);
		}

		private void SetSelectionCurrentRow(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			if (view == null)
				return;
			view.ClearSelection();
			view.SelectRow(view.FocusedRowHandle);
			// Focus also moves to the first editable column, so a following F2 opens an editor
			// there.
			view.FocusedColumn = GetFirstEditableColumn(view);
		}

		/// <summary>
		/// Gets the first editable column.
		/// </summary>
		/// <param name="gridView">The grid view.</param>
		/// <returns></returns>
		private GridColumn GetFirstEditableColumn(DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			return this.GetFirstEditableColumn(gridView, null);
		}

		private List<IFentavexBase> GetSelectedObjects()
		{
			var selectedObjects = new List<IFentavexBase>();
			// Reads the focused view, main or detail; the cast requires it to be a GridView.
			// Non-entity rows become null entries.
			var view = (DevExpress.XtraGrid.Views.Grid.GridView) fFentavexGridControl.FocusedView;
			foreach (var rowHandle in view.GetSelectedRows())
			{
				selectedObjects.Add(view.GetRow(rowHandle) as IFentavexBase);
			}

			return selectedObjects;
		}

		private FentavexBase GetObjectByRowHandle(int? rowHandle)
		{
			// A null handle becomes row 0 through Convert.ToInt32.
			return fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView view
				? view.GetRow(Convert.ToInt32(rowHandle)) as FentavexBase
				: null;
		}

		#region Click

		private void SimpleButtonAdd_Click(object sender, EventArgs e)
		{
			AddRow();
		}

		private void AddRow()
		{
			// Pending edits are committed and validated first; a failed validation stops the add.
			if (DoSaveModifications() == false)
				return;

			if (OnAddNewObjectButtonPressed != null)
			{
				// A subscriber may add the row itself and set Handled to skip the built-in add.
				var args = new AddNewObjectButtonPressedEventArgs(fFentavexGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView);
				OnAddNewObjectButtonPressed.Invoke(this, args);
				if (args.Handled)
					return;
			}

			// The built-in add works only while the main view has focus; from a detail view
			// nothing happens.
			if (IsMainView(fFentavexGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView) && AddNewRow(NewRecordStatus.IsNew, null))
				SetFocusNewRow();
		}

		private void CopyRow()
		{
			try
			{
				// The wait dialog is shown first and closed in finally on every path, including
				// the early returns.
				DialogProgress.ShowForm(ParentForm, WaitAction.Copy);
				if (!IsMainView(fFentavexGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView))
					return;

				var selectedObjects = GetSelectedObjects();
				// Needs at least one selected row in the main view. OnAllowCopy may veto based on
				// the first one, and only that first one is copied.
				if (selectedObjects.Any() == false ||
				    OnAllowCopy != null && !OnAllowCopy(selectedObjects.First()))
					return;

				if (AddNewRow(NewRecordStatus.IsCopy, selectedObjects[0]))
					SetFocusNewRow();
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		private void DeleteRows()
		{
			// Starts true, and only an OnAllowDelete subscriber can change it through its out
			// parameter.
			var showMessage = true;
			var selectedObjects = GetSelectedObjects();
			if (OnAllowDelete != null && !OnAllowDelete(selectedObjects, out showMessage))
			{
				return;
			}

			if (!(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView))
				return;

			try
			{
				// Validation throws a functional exception when any object may not be removed. The
				// catch below passes it to the exception handler, and nothing is deleted.
				ValidateRemove(selectedObjects, gridView.SourceRow);
				var count = selectedObjects.Count;
				// An empty selection ends here; the finally block still restores the handlers and
				// closes the dialog.
				if (count <= 0) return;
				if (showMessage)
				{
					// One item gets a single-item prompt; several get a prompt formatted with the
					// delete caption and the count. Cancelling stops before anything changes.
					var msg = count == 1
						? LocalizationManager.GetString("Delete_1_Item")
						: LocalizationManager.GetString("Delete_Multiple_Items",LocalizationManager.GetString("Caption_Delete"),count);
					if (FormDialog.ShowWarningCancelableDialog(msg) != DialogResult.OK)
					{
						return;
					}
				}

				DialogProgress.ShowForm(ParentForm, WaitAction.Delete);
				// The focus handler is detached while rows disappear, so RowChanged is not raised
				// for each intermediate focus; RecordChanged runs once at the end instead.
				fMainGridView.FocusedRowChanged -= GridView_FocusedRowChanged;
				fDetailGridView.FocusedRowChanged -= GridView_FocusedRowChanged;
				var focusedRowHandle = gridView.FocusedRowHandle;
				// The removals are batched into one data refresh, and EndDataUpdate runs even if a
				// removal throws.
				gridView.BeginDataUpdate();
				try
				{
					TryDeleteRows(selectedObjects, gridView);
				}
				finally
				{
					gridView.EndDataUpdate();
				}

				Save();
				// The old focus position is kept while it is still in range; otherwise the last
				// row is taken. With focus at 4 of 5 rows and one row deleted, 4 rows remain and
				// focus moves to 3.
				gridView.FocusedRowHandle = focusedRowHandle < gridView.RowCount
					? focusedRowHandle
					: gridView.RowCount - 1;
				SetSelectionCurrentRow(gridView);
				RecordChanged();
				OnAfterDeleteRecord?.Invoke(this, new AfterDeleteRecoredEventArgs(selectedObjects));
			}
			catch (Exception ex)
			{
				TmExceptionHandler.ManageException(ex);
			}
			finally
			{
				// Removing before adding leaves exactly one subscription per view, whether or not
				// the try block reached the detach above.
				fMainGridView.FocusedRowChanged -= GridView_FocusedRowChanged;
				fDetailGridView.FocusedRowChanged -= GridView_FocusedRowChanged;
				fMainGridView.FocusedRowChanged += GridView_FocusedRowChanged;
				fDetailGridView.FocusedRowChanged += GridView_FocusedRowChanged;
				DialogProgress.CloseForm();
			}
		}

		private void TryDeleteRows(List<IFentavexBase> selectedObjects, DevExpress.XtraGrid.Views.Grid.GridView focusedView)
		{
			DoDeleteEventArgs standardDeleteActionArgs = null;

			// Without a DeleteRecord subscriber, or when it leaves StandardDeleteAction true, each
			// object is removed through IRemovable. A subscriber clears the flag to do the
			// deletion itself.
			if (DeleteRecord != null)
			{
				// Call delete event only if the validation event returns true
				standardDeleteActionArgs = new DoDeleteEventArgs(selectedObjects, true, focusedView.SourceRow);
				DeleteRecord.Invoke(this, standardDeleteActionArgs);
			}

			if (standardDeleteActionArgs == null || standardDeleteActionArgs.StandardDeleteAction)
			{
				foreach (var removable in selectedObjects.Cast<IRemovable>())
				{
					removable.Remove();
				}
			}
		}

		private void ValidateRemove(List<IFentavexBase> selectedObjects, object sourceRow)
		{
			DoValidateEventArgs standardValidateActionArgs = null;

			// A wait dialog covers the validation and is closed in finally.
			DialogProgress.ShowForm(ParentForm, WaitAction.Validate);

			try
			{
				// Call delete event only if the validation event returns true
				if (ValidateRecord != null)
				{
					standardValidateActionArgs = new DoValidateEventArgs(selectedObjects, true, sourceRow);
					ValidateRecord.Invoke(this, standardValidateActionArgs);
				}

				// A ValidateRecord subscriber that clears StandardValidateAction skips the
				// per-object checks below.
				if (standardValidateActionArgs != null && !standardValidateActionArgs.StandardValidateAction)
				{
					return;
				}

				ValidateRemoveObjects(selectedObjects);
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		private static void ValidateRemoveObjects(List<IFentavexBase> selectedObjects)
		{
			// The first object that refuses removal, or is not IRemovable at all, aborts the whole
			// batch with a functional exception carrying its message.
			foreach (var selectedObject in selectedObjects)
			{
				var removable = selectedObject as IRemovable;
				if (removable != null)
				{
					var errorMessage = removable.ValidateRemove();
					if (errorMessage.IsNotNullOrEmpty())
					{
						throw new TypicalManager.Utils.Exceptions.FunctionalException(errorMessage, (Exception)null);
					}
				}
				else
				{
					throw new TypicalManager.Utils.Exceptions.FunctionalException(LocalizationManager.GetString("Error_DeleteRowNotAllowed",selectedObject.TypeDisp), (Exception)null);
				}
			}
		}

		private void ValidateRows(DevExpress.XtraGrid.Views.Grid.GridView view, IList<ILinked> rows)
		{
			if (view == null)
				return;

			// Each linked row is focused in turn and validated, and the columns each returns are
			// collected. The final step uses the last row's arguments with the first collected
			// column.
			ValidateRowEventArgs e = null;
			List<GridColumn> children = new List<GridColumn>();
			foreach (ILinked row in rows)
			{
				SetActiveRow(row as FentavexBase, view);
				e = new ValidateRowEventArgs(view.FocusedRowHandle, row);
				children.AddRange(ValidateRows(view, e));
			}
			ValidateRowArgs(view, e, false, children.FirstOrDefault());
		}

		private void GridView_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			ValidateView(view, e, true);
		}

		private void RowLostFocus(object sender, EventArgs e)
		{
			if (!(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView view))
				return;

			// Saves and validates only when the view has lost focus and either holds unsaved edits
			// or shows column errors.
			if (IsModified && !view.IsFocusedView || !view.IsFocusedView && view.HasColumnErrors)
			{
				DoSaveModifications();
			}
		}

		private void ValidateNewRowsBeforeLeaving(object sender, RowAllowEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// Skipped during drags, so passing over rows validates nothing; otherwise a new entity
			// is validated before focus leaves it.
			if (view == null || fDragDropFlag)
				return;

			if (view.GetRow(e.RowHandle) is FentavexBase fentavexBase && fentavexBase.IsNew)
			{
				var eventArgs = new ValidateRowEventArgs(e.RowHandle, fentavexBase);
				ValidateView(view, eventArgs, true);
			}
		}

		private void ValidateAfterCellValueChanged (object sender, CellValueChangedEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;

			// Each cell change in the detail view validates its row at once, and the first
			// returned column is passed on to ValidateRowArgs.
			var fentavexBase = view.GetRow(e.RowHandle) as FentavexBase;
			var eventArgs = new ValidateRowEventArgs(e.RowHandle, fentavexBase);
			var column = this.ValidateRows(view, eventArgs).FirstOrDefault();
			ValidateRowArgs(view, eventArgs, false, column);
		}

		/// <summary>
		/// Saves this instance.
		/// </summary>
		private void Save()
		{
			// Saving goes through the main view, even after a deletion in a detail view.
			Save(fMainGridView);
		}

		private void SimpleButtonDelete_Click(object sender, EventArgs e)
		{
			DeleteRows();
		}

		private void SimpleButtonCopy_Click(object sender, EventArgs e)
		{
			CopyRow();
		}

		private void SetFocusNewRow()
		{
			// After an add: focus the grid, turn on edit mode, record the new row, select it with
			// its first editable column, then open the editor through a synthetic F2.
			fFentavexGridControl.Focus();
			EditMode = true;
			CurrentRowHandle = fMainGridView.FocusedRowHandle;
			SetSelectionCurrentRow(fFentavexGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView);
			GridControlBaseTreeView_ProcessGridKey(null, new KeyEventArgs(Keys.F2));
		}

		private bool AddNewRow(NewRecordStatus recordStatus, IFentavexBase copyFentavexBase)
		{
			try
			{
				// Default sorting runs before the add so the new row lands in the expected order.
				// The status, target handle and copy source are stored for GridView_InitNewRow,
				// which the grid raises inside AddNewRow.
				SetDefaultSorting();
				fNewRecordStatus = recordStatus;
				fTargetRowHandle = CurrentRowHandle;
				fCopyRecord = copyFentavexBase;
				SetNewRowDisplay(true, fMainGridView);
				fMainGridView.AddNewRow();
				return true;
			}
			catch (Exception e)
			{
				// On failure the new row is rolled back through a synthetic Escape and the error
				// is handled; false tells the caller not to focus the row.
				UndoRecord();
				TmExceptionHandler.ManageException(e);
				return false;
			}
		}

		private void SetDefaultSorting()
		{
			// Only the two Copy drag modes use default sorting.
			if (fDragDropMode != DragDropMode.Copy && fDragDropMode != DragDropMode.CopyFromDetail) return;
			if (!(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView))
				return;

			Dictionary<string, ColumnSortOrder> columnSortings;
			// A subscriber may replace the data source instead; sorting is then cleared and the
			// new collection is bound.
			if (OnGetDefaultSorting != null)
			{
				var e = new SortingEventArgs(GridControl.DataSource);
				OnGetDefaultSorting(this, e);
				if (e.CollectionChanged)
				{
					gridView.ClearSorting();
					GridControl.DataSource = e.Collection;
					return;
				}

				columnSortings = e.ColumnSortings;
			}
			else if (gridView.IsSortingPossibleBySequence())
			{
				columnSortings = GridHelper.GetSequenceNumberSortingCollection();
			}
			else
			{
				return;
			}

			if (columnSortings == null)
				return;

			// The whole set is applied as soon as one of its fields is not among the sorted
			// columns. If all of them already are, the sort is left alone whatever its direction.
			// Example: wanting field A while only B is sorted applies the full set.
			foreach (var columnSorting in columnSortings)
			{
				var isSortingSet = false;
				for (var i = 0; i < gridView.SortedColumns.Count; i++)
				{
					if (!columnSorting.Key.Equals(gridView.SortedColumns[i].FieldName)) continue;
					isSortingSet = true;
					break;
				}

				if (isSortingSet != true)
				{
					gridView.SetGridViewSortOrder(columnSortings);
					return;
				}
			}
		}

		private void GridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			// Reads the main view's focused row, which is the new row at this point; detail views
			// also route here.
			var fentavexBase = fMainGridView.GetRow(fMainGridView.FocusedRowHandle) as IFentavexBase;
			switch (fNewRecordStatus)
			{
				case NewRecordStatus.IsNew:
					OnNewObjectAdded?.Invoke(this, new NewObjectEventArgs(fentavexBase));

					if (OnNewSequenceObjectEventHandler != null)
					{
						// The sequence number follows the row that was current when New was
						// pressed: handle 2 holding 20 gives 21. With no stored handle, or handle
						// 0, the number is 0.
						if (fTargetRowHandle.HasValue && fTargetRowHandle > 0)
						{
							OnNewSequenceObjectEventHandler(this,
								new NewSequenceObjectEventArgs(fentavexBase,
									(GetObjectByRowHandle(fTargetRowHandle) as IFentavexOid).SequenceNumber + 1));
						}
						else
						{
							OnNewSequenceObjectEventHandler(this, new NewSequenceObjectEventArgs(fentavexBase, 0));
						}

						// The refresh is posted to run after the grid finishes initialising the
						// row, so the values set by handlers are drawn.
						BeginInvoke(new MethodInvoker(RefreshCurrentRow));
					}

					break;
				case NewRecordStatus.IsCopy:
					// Copies only when a CopyRecord handler exists. The source and the new row are
					// handed over, and the row is refreshed the same deferred way.
					if (CopyRecord != null)
					{
						CopyRecord(fCopyRecord, fentavexBase);
						BeginInvoke(new MethodInvoker(RefreshCurrentRow));
					}

					break;
			}
		}

		private void RefreshCurrentRow()
		{
			fMainGridView.RefreshRow(fMainGridView.FocusedRowHandle);
		}

		private void GridControlBaseTreeView_FocusedViewChanged(object sender, ViewFocusEventArgs e)
		{
			RecordChanged();
		}

		private bool IsMainView(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			// Compares by reference with the grid's MainView, so detail clones never match.
			return view == fFentavexGridControl.MainView;
		}

		/// <summary>
		/// Sets the default grid view order.
		/// </summary>
		private void SetDefaultGridViewOrder()
		{
			// Unlike SetDefaultSorting, this runs in every drag mode and always reapplies the
			// order: from the subscriber's collection or sortings, or otherwise from the grid
			// helper using the controller.
			if (!(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView))
				return;

			if (OnGetDefaultSorting != null)
			{
				var args = new SortingEventArgs(GridControl.DataSource);
				OnGetDefaultSorting(this, args);
				if (args.CollectionChanged)
				{
					gridView.ClearSorting();
					GridControl.DataSource = args.Collection;
				}
				else
				{
					gridView.SetGridViewSortOrder(args.ColumnSortings);
				}
			}
			else
			{
				GridHelper.SetDefaultGridViewOrder(gridView, GridController);
			}
		}

		#region PopupMenu

		/// <summary>
		/// Pops up new item.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
		private void PopupNewItem(object sender, ItemClickEventArgs e)
		{
			AddRow();
		}

		private void PopUpDeleteItem(object sender, ItemClickEventArgs e)
		{
			SimpleButtonDelete_Click(sender, e);
		}

		private void PopUpMenuCopyItem(object sender, ItemClickEventArgs e)
		{
			CopyRow();
		}

		private void SetFindReferencesAppearance()
		{
			// Only set the find references availabe to be visible if the user
			// has told us how to respond to an invocation
			barButtonItemFindReferences.Visibility = OnFindReferences != null ? BarItemVisibility.Always : BarItemVisibility.Never;
			// Item is only enabled if we have one item selected.
			var fentavexBase = this.GetSelectedRecords();
			barButtonItemFindReferences.Enabled = fentavexBase.Count == 1 && fentavexBase[0] != null;
		}

		private void GridView_MouseUp(object sender, MouseEventArgs e)
		{
			// Right button only. The hit point is taken from the mouse position relative to this
			// control. Hits on headers, column edges, filter buttons, panels, the footer or cell
			// buttons are left to the grid.
			if (e.Button != MouseButtons.Right)
				return;
			var view = fFentavexGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
			GridHitInfo gridHitInfo = null;
			if (view != null)
				gridHitInfo = view.CalcHitInfo(PointToClient(MousePosition));
			if (gridHitInfo == null ||
			    new[] {GridHitTest.ColumnEdge, GridHitTest.Column, GridHitTest.ColumnFilterButton,
					GridHitTest.ColumnPanel, GridHitTest.GroupPanelColumnFilterButton, GridHitTest.Footer,
					GridHitTest.CellButton}.Contains(gridHitInfo.HitTest))
				return;
			((ColumnView) gridHitInfo.View).FocusedRowHandle = gridHitInfo.RowHandle;
			// The clicked row is focused first so that the menu actions apply to it.
			var contextMenu = GetContextMenu();
			if (contextMenu == null)
			{
				return;
			}

			// On the new-item row no menu appears. Elsewhere OnBeforeShowingPopupMenu may cancel
			// it; then Find References is adjusted and the menu is shown at the cursor.
			if (!IsNewRow())
			{
				if (OnBeforeShowingPopupMenu != null)
				{
					var eventArgs = new BeforeShowingPopupMenuEventArgs(contextMenu, view);
					OnBeforeShowingPopupMenu(this, eventArgs);
					if (eventArgs.Cancel)
					{
						return;
					}
				}

				SetFindReferencesAppearance();
				contextMenu.ShowPopup(MousePosition);
			}

			// The event is marked handled even when no menu was shown.
			if (e is DXMouseEventArgs mouseEventArgs)
				mouseEventArgs.Handled = true;
		}

		/// <summary>
		/// Gets the context menu that's shown when right clicking on the main grid.
		/// </summary>
		/// <returns>Main context menu.</returns>
		private PopupMenu GetContextMenu()
		{
			// A manual menu replaces the built-in one only in the two form read-only modes, and
			// only once it has been set; every other case returns the built-in menu.
			if (fViewMode is GuiView.FormReadonly or GuiView.FormReadonlyTree)
			{
				if (fManualPopUpMenu != null)
				{
					return fManualPopUpMenu;
				}
			}

			return popupMenuBaseTreeview;
		}
		#endregion

		void IBaseTreeViewUC.AddCustomButtonsToPopupMenu(string caption, ItemClickEventHandler handler, bool beginGroup)
		{
			// Appended at the end of whichever menu is current, with the caller's click handler.
			var contextMenu = GetContextMenu();
			if (contextMenu != null)
			{
				var barButton = new BarButtonItem { Caption = caption };
				barButton.ItemClick += handler;
				contextMenu.ItemLinks.Add(barButton, beginGroup);
			}
		}

		/// <summary>
		/// Inserts any custom buttons after basic buttons New, Copy and Delete
		/// </summary>
		/// <param name="buttons"></param>
		public void AddCustomButtonsToPopupMenu(params BarButtonItem[] buttons)
		{
			// Button 1 will start a new group...
			for (var i = 0; i < buttons.Length; i++)
			{
				var button = buttons[i];
				// BarItems 0, 1 and 2 are New, Copy and Delete
				var barItemIndex = 3 + i;
				popupMenuBaseTreeview.LinksPersistInfo.Insert(barItemIndex,
					new LinkPersistInfo(button, barItemIndex == 3));
			}
		}

		private bool IsNewRow()
		{
			// Only the main view's new-item row counts.
			return fMainGridView.IsNewItemRow(fMainGridView.FocusedRowHandle);
		}

		#endregion

		#region Excel

		private void SimpleButtonExport_Click(object sender, EventArgs e)
		{
			ExportToExcel();
		}

		#endregion

		private void GridView_ShownEditor(object sender, EventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;

			SetEditorSettings(sender);

			// On the main view's new-item row the editor is flagged as modified, so its value is
			// posted even if unchanged.
			if (fMainGridView.IsNewItemRow(fMainGridView.FocusedRowHandle))
			{
				fMainGridView.ActiveEditor.IsModified = true;
			}

			// OnMainShownEditor is not raised for the auto-filter row.
			if (OnMainShownEditor != null && !view.IsFilterRow(view.FocusedRowHandle))
			{
				OnMainShownEditor(sender, e);
			}
		}

		private void SetEditorSettings(object sender)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
				return;

			bool readOnly;
			// Auto FilterRow
			if (view.FocusedRowHandle == GridControl.AutoFilterRowHandle)
			{
				// The auto-filter row is always writable, and its editor raises value changes in
				// buffered mode.
				readOnly = false;
				// Auto-filter row always allows editors to change their values.
				view.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			}
			else
			{
				var eventArgs = new BeforeShowingGridEditorEventArgs(view.FocusedColumn, view.FocusedRowHandle);
				// A handler may decide the read-only state by setting Handled. It may also close
				// the editor, in which case nothing more is done.
				BeforeShowingGridEditor?.Invoke(sender, eventArgs);
				if (view.ActiveEditor == null)
				{
					return;
				}

				// Without Handled, the column's own ReadOnly option decides.
				readOnly = eventArgs.Handled ? eventArgs.ReadOnly : view.FocusedColumn.OptionsColumn.ReadOnly;
			}

			view.ActiveEditor.ReadOnly = readOnly;

			if (view.FocusedColumn.ColumnEdit != null)
			{
				// The repository item is shared by every cell that uses it, so its read-only flag
				// changes for all of them until the next editor is shown.
				view.FocusedColumn.ColumnEdit.ReadOnly = readOnly;
			}

			if (view.ActiveEditor.ReadOnly == false)
			{
				// Writable editors get the edit-mode background color.
				view.ActiveEditor.BackColor = GuiSupport.Appearance.ItemEditModeColor;
			}
		}

		/// <summary>
		/// Sets the state of the repository item read only.
		/// </summary>
		/// <param name="gridView">The grid view.</param>
		/// <param name="column">Column.</param>
		/// <param name="rowHandle">Grid row handle.</param>
		/// <param name="repositoryItem">RepositoryItem.</param>
		public void SetRepositoryItemReadOnlyState(DevExpress.XtraGrid.Views.Grid.GridView gridView,
			GridColumn column,
			int rowHandle,
			RepositoryItem repositoryItem)
		{
			// Auto FilterRow
			if (rowHandle == GridControl.AutoFilterRowHandle || !(repositoryItem is RepositoryItemTextEdit textEdit)) return;

			// Only text-edit repository items change, and only when a handler sets Handled;
			// otherwise the item keeps its current flag.
			var eventArgs = new BeforeShowingGridEditorEventArgs(column, rowHandle);
			BeforeShowingGridEditor?.Invoke(gridView, eventArgs);
			if (eventArgs.Handled)
			{
				textEdit.ReadOnly = eventArgs.ReadOnly;
			}
		}

		private void GridViewDetail_ShownEditor(object sender, EventArgs e)
		{
			SetEditorSettings(sender);

			OnDetailShownEditor?.Invoke(sender, e);
		}

		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			BaseTreeViewUC_DoubleClick(sender, e);
		}

		private void BaseTreeViewUC_DoubleClick(object sender, EventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;
			// Double-clicks on column headers, column edges or group-panel columns are ignored.
			var gridHitInfo = view.CalcHitInfo(PointToClient(MousePosition));
			if (gridHitInfo == null ||
			    gridHitInfo.HitTest == GridHitTest.ColumnEdge ||
			    gridHitInfo.HitTest == GridHitTest.Column ||
			    gridHitInfo.HitTest == GridHitTest.GroupPanelColumn)
				return;

			var retVal = false;
			// Outside edit mode a double-click enters it through a synthetic F2 and is marked
			// handled; in edit mode it is left to the grid.
			if (!EditMode)
			{
				SetEditMode();
				retVal = true;
			}

			if (e is DXMouseEventArgs xmouseEventArgs && retVal)
				xmouseEventArgs.Handled = true;
		}

		private void SetEditMode()
		{
			GridControlBaseTreeView_ProcessGridKey(null, new KeyEventArgs(Keys.F2));
		}

		private void UndoRecord()
		{
			GridControlBaseTreeView_ProcessGridKey(null, new KeyEventArgs(Keys.Escape));
		}

		private void GridControlBaseTreeView_Leave(object sender, EventArgs e)
		{
			// Leaving the grid ends edit mode, so the next editor needs F2, a double-click or a
			// new row.
			EditMode = false;
		}

		private void GridViewDetail_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
		{
			// Sets the grid to ignore invalid values in detail editors instead of raising its own
			// error handling.
			e.ExceptionMode = ExceptionMode.Ignore;
		}

		private void GridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Picture cells never open an editor; other cells open only in EditMode.
			if (sender is ColumnView view && view.FocusedColumn != null && view.FocusedColumn.ColumnEdit is RepositoryItemPictureEdit)
			{
				e.Cancel = true;
			}
			else
			{
				e.Cancel = !EditMode;
			}
		}

		private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			// The auto-filter row gets its own color. Data rows are first styled by
			// RowCellSetStyleEvent. Selected rows are then forced to the selection color when
			// focused-row appearance is on. Finally the gray-out check may change the text color.
			if (e.RowHandle == GridControl.AutoFilterRowHandle)
			{
				e.Appearance.BackColor = GuiSupport.Appearance.AutoFilterRowColor;
			}
			else if (sender is DevExpress.XtraGrid.Views.Grid.GridView view && view.GetRow(e.RowHandle) != null)
			{
				if (RowCellSetStyleEvent != null)
					RowCellSetStyleEvent(sender, e);

				if (view.IsRowSelected(e.RowHandle) && view.OptionsSelection.EnableAppearanceFocusedRow)
					e.Appearance.BackColor = view.Appearance.SelectedRow.BackColor;

				HighLightNode(view.GetRow(e.RowHandle) as IType, e);
			}
		}

		private void HighLightNode(IType entity, RowCellStyleEventArgs e)
		{
			// Without a subscriber nothing is grayed out; the entity passed on is null when the
			// row is not an IType.
			if (GrayOutRecord == null) return;

			var eventArgs = new GrayOutGridViewItemEventArgs<IType>(entity, e.Column);
			GrayOutRecord?.Invoke(this, eventArgs);
			if (eventArgs.GrayOutItem)
				e.Appearance.ForeColor = GuiSupport.Appearance.ProductConfigurationItemNotSelectedColor;
		}

		private void GridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			OnValidatingEditor?.Invoke(sender, e);
		}

		#region PopupMenu

		private void PopupMenuBaseGrid_BeforePopup(object sender, CancelEventArgs e)
		{
			SetPopupMenuItemsVisibility();
		}

		private void SetPopupMenuItemsVisibility()
		{
			// Runs each time the built-in menu opens, so permission changes since the last opening
			// show up.
			ShowDeleteButton(fAllowDeleting);
			ShowCopyButton(fAllowCopy);
			ShowNewButton(fAllowCreateNew);
		}

		private void ShowCopyButton(bool visible)
		{
			layoutControlButtonCopy.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
			barButtonItemCopy.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		private void ShowCollapseExpandButtons(bool visible)
		{
			barButtonItemExpandAll.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			barButtonItemExpandRow.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			barButtonItemCollapseAll.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		private void ShowDeleteButton(bool visible)
		{
			layoutControlButtonDelete.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
			barButtonItemDelete.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		private void ShowNewButton(bool visible)
		{
			layoutControlButtonAdd.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
			barButtonItemNew.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		#endregion

		#region Layout

		protected override List<LayoutSetting> GetControlLayoutSettingsToSave()
		{
			if (fMainGridView == null)
				return null;

			var list = new List<LayoutSetting>();

			// Detail level nodes are saved first, then the main view under the fixed name "m_".
			list = SaveViewNodesLayout(fMainGridView.GridControl.LevelTree.Nodes, list);
			list.Add(SaveViewLayout(fMainGridView, "m_"));

			return list;
		}

		protected override bool RestoreLayoutSettings(LayoutSetting setting)
		{
			var treeIsExpanded = false;
			// The first master row is expanded for the restore and collapsed again afterwards. A
			// failure to expand is reported and the restore goes ahead.
			if (fMainGridView.RowCount > 0)
			{
				try
				{
					// Expand main view first and call restore after, otherwise details are empty
					fMainGridView.SetMasterRowExpanded(0, true);
					treeIsExpanded = true;
				}
				catch (Exception ex)
				{
					TmExceptionHandler.ManageException(ex);
				}
			}

			LayoutSettingsRestored = false;
			// The single setting is tried against the main view first, then against each detail
			// node; the flag records whether any view took it.
			if (RestoreViewLayout(fMainGridView, setting, "m_"))
			{
				LayoutSettingsRestored = true;
			}
			else
			{
				if (RestoreViewNodesLayout(fMainGridView.GridControl.LevelTree.Nodes, setting))
				{
					LayoutSettingsRestored = true;
				}
			}

			if (treeIsExpanded)
			{
				fMainGridView.SetMasterRowExpanded(0, false);
			}

			return LayoutSettingsRestored;
		}

		private void GridControlDataSourceChanged(object sender, EventArgs e)
		{
			// Once the first-show step has run, this handler unsubscribes itself.
			if (RestoreLayoutSettingsWhenFirstShown())
			{
				fFentavexGridControl.DataSourceChanged -= GridControlDataSourceChanged;
			}
		}

		private void GridControlOnLoad(object sender, EventArgs e)
		{
			RestoreLayoutSettingsWhenFirstShown();
		}

		private bool RestoreLayoutSettingsWhenFirstShown()
		{
			// Runs only once, with data bound and the control loaded; if a layout was already
			// restored, the best fit is skipped. Otherwise every GridView of the grid is
			// best-fitted and the step is marked done.
			if (LayoutSettingsRestored || GridView.DataSource == null || IsLoaded == false)
				return LayoutSettingsRestored;
			foreach (var gridView in fFentavexGridControl.Views.OfType<DevExpress.XtraGrid.Views.Grid.GridView>())
			{
				gridView.BestFitColumns();
			}

			LayoutSettingsRestored = true;
			return LayoutSettingsRestored;
		}

		#endregion Layout

		#region PopupMenu

		private void GridViewDetail_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView activeView))
				return;

			// Only column-header menus are customised, for detail and main views alike; the main
			// view also gets fixed-left and fixed-right items.
			if (e.MenuType == GridMenuType.Column)
			{
				HandlePopupMenuShowing(activeView, e);
			}
		}

		private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView activeView))
				return;

			if (e.MenuType != GridMenuType.Column)
			{
				return;
			}

			HandlePopupMenuShowing(activeView, e);
			(e.Menu as GridViewColumnMenu).AddFixedLeftRightPopupMenuItems();
		}

		private void HandlePopupMenuShowing(DevExpress.XtraGrid.Views.Grid.GridView activeView, PopupMenuShowingEventArgs e)
		{
			activeView.Focus();
			GridHitInfo hi = activeView.CalcHitInfo(e.Point);

			// Menu items are found by comparing captions with the grid localizer's current text,
			// so an item whose caption differs is not found and its step is skipped.
			DXMenuItem columnClearSortingItem = GetItemByStringId(e.Menu, GridStringId.MenuColumnClearSorting);
			if (columnClearSortingItem != null)
			{
				columnClearSortingItem.Click += this.MenuColumnClearSorting_Click;
			}

			DXMenuItem groupByThisColumnItem = GetItemByStringId(e.Menu, GridStringId.MenuColumnGroup);
			if (groupByThisColumnItem != null)
			{
				// Grouping by column is taken out of the menu.
				e.Menu.Items.Remove(groupByThisColumnItem);
			}

			// Default sorting menu
			DXMenuItem fieldChooserItem =
				new DXMenuItem(LocalizationManager.GetString("DefaultSorting_Caption"),
					this.MenuColumnDefaultSorting_Click);
			// The default-sorting item goes after clear-sorting: at index 3 when that item exists,
			// index 2 otherwise. It is added only for clicks on a column or the detail indicator.
			if (hi.Column != null || hi.HitTest == GridHitTest.RowDetailIndicator)
			{
				e.Menu.Items.Insert(columnClearSortingItem != null ? 3 : 2, fieldChooserItem);
			}

			// On the empty column panel the item is placed at the top, and the column chooser
			// starts a new group.
			if (hi.Column == null && hi.HitTest == GridHitTest.ColumnPanel)
			{
				// Add when edit custom unbound column
				e.Menu.Items.Remove(fieldChooserItem);
				e.Menu.Items.Insert(0, fieldChooserItem);
				// Show horisontal column chooser
				DXMenuItem colChooserItem = GetItemByStringId(e.Menu, GridStringId.MenuColumnColumnCustomization);
				if (colChooserItem != null)
				{
					colChooserItem.BeginGroup = true;
				}
			}
		}

		private DXMenuItem GetItemByStringId(GridViewMenu menu, GridStringId id)
		{
			foreach (DXMenuItem item in menu.Items)
			{
				if (item.Caption == GridLocalizer.Active.GetLocalizedString(id))
				{
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Menus the column clear sorting click.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void MenuColumnClearSorting_Click(object sender, EventArgs e)
		{
			if (fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView)
			{
				// When no column is left sorted at this point, the default order is put back.
				var isInitialSorting = gridView.Columns.All(c => c.SortIndex < 0);
				if (isInitialSorting)
				{
					SetDefaultGridViewOrder();
				}
			}
		}

		private void MenuColumnDefaultSorting_Click(object sender, EventArgs e)
		{
			SetDefaultGridViewOrder();
		}

		#endregion PopupMenu

		private void GridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
		{
			// A column may be dragged off the header only when the grid helper allows its removal.
			e.DropInfo.Valid = GridHelper.CanRemoveColumn(sender, e);
		}

		private void GridView_RowUpdated(object sender, RowObjectEventArgs e)
		{
			// Each committed main-view row is reported through RowCopied, as null when it is not
			// an entity.
			RowCopied?.Invoke(e.Row as FentavexBase);
		}

		#region PopupMenuItems

		private void BarButtonItemExpandAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExpandAll();
		}

		/// <summary>
		/// Expand all records in the tree.
		/// </summary>
		/// <remarks>
		/// Note: The way that the timing events that are built into this control make
		/// updating a tree with potentially heaps of detail rows virtually impossible.
		/// Hence, we make an attempt to cache updates as much as possible.
		/// </remarks>
		protected void ExpandAll()
		{
			// Works on the main view regardless of focus. Repainting is held off, and the cursor
			// is restored even if expansion throws.
			if (!(fFentavexGridControl.MainView is DevExpress.XtraGrid.Views.Grid.GridView gridView)) return;
			gridView.BeginUpdate();
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.ExpandAllIncludingDetailViews(gridView);
			}
			finally
			{
				gridView.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Expands all master rows and detail views.
		/// </summary>
		/// <remarks>
		/// Make grid updates as lightweight as possible. <see cref="ExpandAll"/>
		/// </remarks>
		private void ExpandAllIncludingDetailViews(DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			if (gridView == null) return;
			// Each row is expanded, and when its visible detail is a GridView that detail is
			// expanded recursively, so the whole tree opens.
			for (var i = 0; i < gridView.RowCount; i++)
			{
				gridView.ExpandMasterRow(i);
				if (gridView.GetVisibleDetailView(i) is DevExpress.XtraGrid.Views.Grid.GridView childView)
					ExpandAllIncludingDetailViews(childView);
			}
		}

		private void BarButtonItemExpandRow_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExpandRow();
		}

		/// <summary>
		/// Expands the selected row.
		/// </summary>
		protected void ExpandRow()
		{
			if (!(fFentavexGridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView)) return;
			gridView.BeginUpdate();
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Only the focused row of the focused view, and everything below it, is expanded.
				gridView.ExpandMasterRow(gridView.FocusedRowHandle);
				if (gridView.GetVisibleDetailView(gridView.FocusedRowHandle) is DevExpress.XtraGrid.Views.Grid.GridView childView)
					ExpandAllIncludingDetailViews(childView);
			}
			finally
			{
				gridView.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		private void BarButtonItemCollapseAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			CollapseAll();
		}

		/// <summary>
		/// Collapses all rows in the tree.
		/// </summary>
		protected void CollapseAll()
		{
			if (!(fFentavexGridControl.MainView is DevExpress.XtraGrid.Views.Grid.GridView gridView)) return;
			gridView.BeginUpdate();
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Only the main view's rows are collapsed, which hides every nested detail.
				for (var i = 0; i < gridView.RowCount; i++)
					gridView.CollapseMasterRow(i);
			}
			finally
			{
				gridView.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion PopupMenuItems
		private void timerScrollingByDragging_Tick(object sender, EventArgs e)
		{
			// The timer ticks every 75 ms while a drag is near an edge. The scroll is posted to
			// run after the current message, and only while the control is enabled.
			if (Enabled)
				BeginInvoke(new MethodInvoker(DoScrollView));
		}

		private void DoScrollView()
		{
			// Each tick scrolls at most one row in the focused view, falling back to the main
			// view, then resets the step until the next drag-over sets it. Step -1 with top row 10
			// gives top row 9.
			if (fAutoScroll == 0)
				return;
			if (GridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView view)
				view.TopRowIndex = view.TopRowIndex + fAutoScroll;
			else
				fMainGridView.TopRowIndex = fMainGridView.TopRowIndex + fAutoScroll;
			fAutoScroll = 0;
		}

		public bool HasColumnErrors()
		{
			// True only when the focused view reports column errors; with no focused view the
			// result is false.
			return GridControl.FocusedView != null && (GridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView)!.HasColumnErrors;
		}

		internal virtual void SetCopyButtonAvailability(bool isEnabled)
		{
			// Only the button-bar Copy button changes; the popup Copy item follows AllowCopy.
			simpleButtonCopy.Enabled = isEnabled;
		}

		private string BuildNodeSettingName(GridLevelNode node)
		{
			// Names are "d_" followed by the level and the relation name: level 1 with relation
			// Items gives "d_1Items". "m_" is kept for the main view.
			return $"{"d_"}{node.Level}{node.RelationName}";
		}

		protected override void Dispose(bool disposing)
		{
			// The components and the grid controller are released only on explicit disposal, and
			// only when components exist.
			if (disposing && (components != null))
			{
				components.Dispose();

				GridController?.Dispose();
				GridController = null;
			}

			base.Dispose(disposing);
		}

		#endregion Events

		#endregion private methods

		#endregion private methods

		#region Windows Form Designer generated code

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (BaseGridUC));
			this.fFentavexGridControl = new FentavexGridControl();
			this.fMainGridView = new FentavexGridView(this.fFentavexGridControl);
			this.fDetailGridView = new FentavexGridView(this.fFentavexGridControl);
			this.repositoryItemCheckEdit = new RepositoryItemCheckEdit();
			this.repositoryItemNumericEdit = new RepositoryItemTextEdit();
			this.toolTipControllerGridViewBase = new ToolTipController(this.components);
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.simpleButtonAdd = new SimpleButton();
			this.layoutControlButtonsMaintenance = new LayoutControl();
			this.simpleButtonExport = new SimpleButton();
			this.simpleButtonCopy = new SimpleButton();
			this.simpleButtonDelete = new SimpleButton();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlButtonAdd = new LayoutControlItem();
			this.layoutControlButtonDelete = new LayoutControlItem();
			this.layoutControlButtonCopy = new LayoutControlItem();
			this.layoutControlButtonExport = new LayoutControlItem();
			this.popupMenuBaseTreeview = new PopupMenu(this.components);
			this.barButtonItemNew = new BarButtonItem();
			this.barButtonItemDelete = new BarButtonItem();
			this.barButtonItemCopy = new BarButtonItem();
			this.barButtonItemExpandAll = new BarButtonItem();
			this.barButtonItemExpandRow = new BarButtonItem();
			this.barButtonItemCollapseAll = new BarButtonItem();
			this.barManagerBaseTreeview = new BarManager(this.components);
			this.barLinkContainerItem1 = new BarLinkContainerItem();
			this.barButtonItemRemoveColumnHeaders = new BarButtonItem();
			this.barButtonItemFindReferences = new BarButtonItem();
			this.timerScrollingByDraging = new Timer(this.components);
			((ISupportInitialize) (this.fFentavexGridControl)).BeginInit();
			((ISupportInitialize) (this.fMainGridView)).BeginInit();
			((ISupportInitialize) (this.repositoryItemCheckEdit)).BeginInit();
			((ISupportInitialize) (this.repositoryItemNumericEdit)).BeginInit();
			((ISupportInitialize) (this.fDetailGridView)).BeginInit();
			((ISupportInitialize) (this.layoutControlButtonsMaintenance)).BeginInit();
			this.layoutControlButtonsMaintenance.SuspendLayout();
			((ISupportInitialize) (this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize) (this.layoutControlButtonAdd)).BeginInit();
			((ISupportInitialize) (this.layoutControlButtonDelete)).BeginInit();
			((ISupportInitialize) (this.layoutControlButtonCopy)).BeginInit();
			((ISupportInitialize) (this.layoutControlButtonExport)).BeginInit();
			((ISupportInitialize) (this.popupMenuBaseTreeview)).BeginInit();
			((ISupportInitialize) (this.barManagerBaseTreeview)).BeginInit();
			this.SuspendLayout();
			// 
			// fFentavexGridControl
			// 
			this.fFentavexGridControl.Dock = DockStyle.Fill;
			this.fFentavexGridControl.Location = new Point(0, 0);
			this.fFentavexGridControl.MainView = this.fMainGridView;
			this.fFentavexGridControl.Name = "fFentavexGridControl";
			this.fFentavexGridControl.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.repositoryItemCheckEdit,
				this.repositoryItemNumericEdit
			});
			this.fFentavexGridControl.ShowOnlyPredefinedDetails = true;
			this.fFentavexGridControl.Size = new Size(1530, 690);
			this.fFentavexGridControl.TabIndex = 0;
			this.fFentavexGridControl.ToolTipController = this.toolTipControllerGridViewBase;
			this.fFentavexGridControl.ViewCollection.AddRange(new BaseView[]
			{
				this.fMainGridView,
				this.fDetailGridView
			});
			this.fFentavexGridControl.ProcessGridKey += this.GridControlBaseTreeView_ProcessGridKey;
			this.fFentavexGridControl.FocusedViewChanged += this.GridControlBaseTreeView_FocusedViewChanged;
			this.fFentavexGridControl.Leave += this.GridControlBaseTreeView_Leave;
			// 
			// fMainGridView
			// 
			this.fMainGridView.Appearance.FocusedCell.BackColor = Color.FromArgb(255, 255, 192);
			this.fMainGridView.Appearance.FocusedCell.ForeColor = Color.Black;
			this.fMainGridView.Appearance.FocusedCell.Options.UseBackColor = true;
			this.fMainGridView.Appearance.FocusedCell.Options.UseForeColor = true;
			this.fMainGridView.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 255, 192);
			this.fMainGridView.Appearance.FocusedRow.ForeColor = Color.Black;
			this.fMainGridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.fMainGridView.Appearance.FocusedRow.Options.UseForeColor = true;
			this.fMainGridView.Appearance.HideSelectionRow.BackColor = Color.White;
			this.fMainGridView.Appearance.HideSelectionRow.ForeColor = Color.Black;
			this.fMainGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.fMainGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.fMainGridView.Appearance.SelectedRow.BackColor = Color.FromArgb(255, 255, 192);
			this.fMainGridView.Appearance.SelectedRow.ForeColor = Color.Black;
			this.fMainGridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.fMainGridView.Appearance.SelectedRow.Options.UseForeColor = true;
			this.fMainGridView.BorderStyle = BorderStyles.NoBorder;
			this.fMainGridView.GridControl = this.fFentavexGridControl;
			this.fMainGridView.Name = "fMainGridView";
			this.fMainGridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.fMainGridView.OptionsDetail.AllowExpandEmptyDetails = true;
			this.fMainGridView.OptionsDetail.EnableDetailToolTip = true;
			this.fMainGridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
			this.fMainGridView.OptionsLayout.StoreAllOptions = true;
			this.fMainGridView.OptionsLayout.StoreAppearance = true;
			this.fMainGridView.OptionsNavigation.AutoFocusNewRow = true;
			this.fMainGridView.OptionsNavigation.EnterMoveNextColumn = true;
			this.fMainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.fMainGridView.OptionsSelection.MultiSelect = true;
			this.fMainGridView.OptionsSelection.UseIndicatorForSelection = false;
			this.fMainGridView.OptionsView.HeaderFilterButtonShowMode = FilterButtonShowMode.Button;
			this.fMainGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
			this.fMainGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
			this.fMainGridView.OptionsView.ShowGroupPanel = false;
			this.fMainGridView.DragObjectOver += this.GridView_DragObjectOver;
			this.fMainGridView.RowCellStyle += this.GridView_RowCellStyle;
			this.fMainGridView.ValidatingEditor += this.GridView_ValidatingEditor;
			this.fMainGridView.PopupMenuShowing += this.GridView_PopupMenuShowing;
			this.fMainGridView.ShowingEditor += this.GridView_ShowingEditor;
			this.fMainGridView.InitNewRow += this.GridView_InitNewRow;
			this.fMainGridView.ShownEditor += this.GridView_ShownEditor;
			this.fMainGridView.FocusedRowChanged += this.GridView_FocusedRowChanged;
			this.fMainGridView.InvalidRowException += HandleInvalidRowException;
			this.fMainGridView.ValidateRow += this.GridView_ValidateRow;
			this.fMainGridView.DoubleClick += this.GridView_DoubleClick;
			this.fMainGridView.RowUpdated += this.GridView_RowUpdated;
			this.fMainGridView.MouseUp += this.GridView_MouseUp;
			this.fMainGridView.SelectionChanged += this.SelectionChanged;
			// 
			// repositoryItemCheckEdit
			// 
			this.repositoryItemCheckEdit.AllowGrayed = true;
			this.repositoryItemCheckEdit.AutoHeight = false;
			this.repositoryItemCheckEdit.Caption = "Check";
			this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
			this.repositoryItemCheckEdit.ValueChecked = "True";
			this.repositoryItemCheckEdit.ValueUnchecked = "False";
			// 
			// repositoryItemNumericEdit
			// 
			this.repositoryItemNumericEdit.AutoHeight = false;
			this.repositoryItemNumericEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemNumericEdit.Mask.MaskType = MaskType.Numeric;
			this.repositoryItemNumericEdit.Name = "repositoryItemNumericEdit";
			// 
			// fDetailGridView
			// 
			this.fDetailGridView.Appearance.ColumnFilterButton.BackColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.ColumnFilterButton.BackColor2 = Color.FromArgb(154, 153, 182);
			this.fDetailGridView.Appearance.ColumnFilterButton.BorderColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.ColumnFilterButton.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.ColumnFilterButton.GradientMode = LinearGradientMode.Vertical;
			this.fDetailGridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.BackColor = Color.White;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.BackColor2 = Color.FromArgb(198, 198, 215);
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.BorderColor = Color.White;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.GradientMode = LinearGradientMode.Vertical;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.Empty.BackColor = Color.White;
			this.fDetailGridView.Appearance.Empty.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.EvenRow.BackColor = Color.White;
			this.fDetailGridView.Appearance.EvenRow.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.EvenRow.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.EvenRow.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.FilterCloseButton.BackColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.FilterCloseButton.BackColor2 = Color.FromArgb(154, 153, 182);
			this.fDetailGridView.Appearance.FilterCloseButton.BorderColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.FilterCloseButton.GradientMode = LinearGradientMode.Vertical;
			this.fDetailGridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.FilterPanel.BackColor = Color.FromArgb(133, 131, 161);
			this.fDetailGridView.Appearance.FilterPanel.ForeColor = Color.White;
			this.fDetailGridView.Appearance.FilterPanel.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.FilterPanel.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.FixedLine.BackColor = Color.FromArgb(124, 124, 148);
			this.fDetailGridView.Appearance.FixedLine.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.FocusedCell.BackColor = Color.FromArgb(255, 255, 192);
			this.fDetailGridView.Appearance.FocusedCell.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 255, 192);
			this.fDetailGridView.Appearance.FocusedRow.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.FocusedRow.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.FooterPanel.BackColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.FooterPanel.BackColor2 = Color.FromArgb(154, 153, 182);
			this.fDetailGridView.Appearance.FooterPanel.BorderColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.FooterPanel.GradientMode = LinearGradientMode.Vertical;
			this.fDetailGridView.Appearance.FooterPanel.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.GroupButton.BackColor = Color.FromArgb(215, 215, 229);
			this.fDetailGridView.Appearance.GroupButton.BorderColor = Color.FromArgb(215, 215, 229);
			this.fDetailGridView.Appearance.GroupButton.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.GroupButton.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.GroupButton.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.GroupButton.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.GroupFooter.BackColor = Color.FromArgb(215, 215, 229);
			this.fDetailGridView.Appearance.GroupFooter.BorderColor = Color.FromArgb(215, 215, 229);
			this.fDetailGridView.Appearance.GroupFooter.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.GroupFooter.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.GroupFooter.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.GroupPanel.BackColor = Color.FromArgb(133, 131, 161);
			this.fDetailGridView.Appearance.GroupPanel.ForeColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.GroupPanel.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.GroupPanel.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.GroupRow.BackColor = Color.FromArgb(215, 215, 229);
			this.fDetailGridView.Appearance.GroupRow.BorderColor = Color.FromArgb(215, 215, 229);
			this.fDetailGridView.Appearance.GroupRow.Font = new Font("Tahoma", 8F, FontStyle.Bold);
			this.fDetailGridView.Appearance.GroupRow.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.GroupRow.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.GroupRow.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.GroupRow.Options.UseFont = true;
			this.fDetailGridView.Appearance.GroupRow.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.HeaderPanel.BackColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(154, 153, 182);
			this.fDetailGridView.Appearance.HeaderPanel.BorderColor = Color.FromArgb(243, 244, 250);
			this.fDetailGridView.Appearance.HeaderPanel.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.HeaderPanel.GradientMode = LinearGradientMode.Vertical;
			this.fDetailGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.fDetailGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.HideSelectionRow.BackColor = Color.White;
			this.fDetailGridView.Appearance.HideSelectionRow.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.HorzLine.BackColor = Color.FromArgb(164, 164, 188);
			this.fDetailGridView.Appearance.HorzLine.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.OddRow.BackColor = Color.White;
			this.fDetailGridView.Appearance.OddRow.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.OddRow.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.OddRow.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.Preview.BackColor = Color.FromArgb(250, 250, 253);
			this.fDetailGridView.Appearance.Preview.ForeColor = Color.FromArgb(163, 165, 177);
			this.fDetailGridView.Appearance.Preview.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.Preview.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.Row.BackColor = Color.White;
			this.fDetailGridView.Appearance.Row.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.Row.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.Row.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.RowSeparator.BackColor = Color.White;
			this.fDetailGridView.Appearance.RowSeparator.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.SelectedRow.BackColor = Color.FromArgb(255, 255, 192);
			this.fDetailGridView.Appearance.SelectedRow.ForeColor = Color.Black;
			this.fDetailGridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.fDetailGridView.Appearance.SelectedRow.Options.UseForeColor = true;
			this.fDetailGridView.Appearance.VertLine.BackColor = Color.FromArgb(164, 164, 188);
			this.fDetailGridView.Appearance.VertLine.Options.UseBackColor = true;
			this.fDetailGridView.BorderStyle = BorderStyles.NoBorder;
			this.fDetailGridView.GridControl = this.fFentavexGridControl;
			this.fDetailGridView.Name = "fDetailGridView";
			this.fDetailGridView.OptionsDetail.AllowExpandEmptyDetails = true;
			this.fDetailGridView.OptionsDetail.EnableDetailToolTip = true;
			this.fDetailGridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
			this.fDetailGridView.OptionsNavigation.AutoFocusNewRow = true;
			this.fDetailGridView.OptionsNavigation.EnterMoveNextColumn = true;
			this.fDetailGridView.OptionsSelection.MultiSelect = true;
			this.fDetailGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.fDetailGridView.OptionsView.EnableAppearanceOddRow = true;
			this.fDetailGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
			this.fDetailGridView.OptionsView.ShowGroupPanel = false;
			this.fDetailGridView.DragObjectOver += this.GridView_DragObjectOver;
			this.fDetailGridView.RowCellStyle += this.GridView_RowCellStyle;
			this.fDetailGridView.PopupMenuShowing += this.GridViewDetail_PopupMenuShowing;
			this.fDetailGridView.ShowingEditor += this.GridView_ShowingEditor;
			this.fDetailGridView.InitNewRow += this.GridView_InitNewRow;
			this.fDetailGridView.ShownEditor += this.GridViewDetail_ShownEditor;
			this.fDetailGridView.ValidatingEditor += this.GridView_ValidatingEditor;
			this.fDetailGridView.FocusedRowChanged += this.GridView_FocusedRowChanged;
			this.fDetailGridView.InvalidRowException += HandleInvalidRowException;
			this.fDetailGridView.ValidateRow += this.GridView_ValidateRow;
			this.fDetailGridView.DoubleClick += this.GridView_DoubleClick;
			this.fDetailGridView.InvalidValueException += this.GridViewDetail_InvalidValueException;
			this.fDetailGridView.CellValueChanged += this.ValidateAfterCellValueChanged;
			this.fDetailGridView.BeforeLeaveRow += this.ValidateNewRowsBeforeLeaving;
			this.fDetailGridView.LostFocus += this.RowLostFocus;
			this.fDetailGridView.SelectionChanged += this.SelectionChanged;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Size = new Size(1530, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 740);
			this.barDockControlBottom.Size = new Size(1530, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 0);
			this.barDockControlLeft.Size = new Size(0, 740);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(1530, 0);
			this.barDockControlRight.Size = new Size(0, 740);
			// 
			// simpleButtonAdd
			// 
			this.simpleButtonAdd.AutoWidthInLayoutControl = true;
			this.simpleButtonAdd.Location = new Point(12, 14);
			this.simpleButtonAdd.MinimumSize = new Size(94, 0);
			this.simpleButtonAdd.Name = "simpleButtonAdd";
			this.simpleButtonAdd.Size = new Size(94, 22);
			this.simpleButtonAdd.StyleController = this.layoutControlButtonsMaintenance;
			this.simpleButtonAdd.TabIndex = 0;
			this.simpleButtonAdd.Text = "&New";
			this.simpleButtonAdd.Click += this.SimpleButtonAdd_Click;
			// 
			// layoutControlButtonsMaintenance
			// 
			this.layoutControlButtonsMaintenance.AllowCustomization = false;
			this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonExport);
			this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonCopy);
			this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonAdd);
			this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonDelete);
			this.layoutControlButtonsMaintenance.Dock = DockStyle.Bottom;
			this.layoutControlButtonsMaintenance.Location = new Point(0, 690);
			this.layoutControlButtonsMaintenance.Name = "layoutControlButtonsMaintenance";
			this.layoutControlButtonsMaintenance.Root = this.layoutControlGroup1;
			this.layoutControlButtonsMaintenance.Size = new Size(1530, 50);
			this.layoutControlButtonsMaintenance.TabIndex = 14;
			this.layoutControlButtonsMaintenance.Text = "layoutControl1";
			// 
			// simpleButtonExport
			// 
			this.simpleButtonExport.AutoWidthInLayoutControl = true;
			this.simpleButtonExport.Location = new Point(306, 14);
			this.simpleButtonExport.MinimumSize = new Size(94, 0);
			this.simpleButtonExport.Name = "simpleButtonExport";
			this.simpleButtonExport.Size = new Size(94, 22);
			this.simpleButtonExport.StyleController = this.layoutControlButtonsMaintenance;
			this.simpleButtonExport.TabIndex = 3;
			this.simpleButtonExport.Text = "&Export Excel";
			this.simpleButtonExport.Click += this.SimpleButtonExport_Click;
			// 
			// simpleButtonCopy
			// 
			this.simpleButtonCopy.AutoWidthInLayoutControl = true;
			this.simpleButtonCopy.Location = new Point(208, 14);
			this.simpleButtonCopy.MinimumSize = new Size(94, 0);
			this.simpleButtonCopy.Name = "simpleButtonCopy";
			this.simpleButtonCopy.Size = new Size(94, 22);
			this.simpleButtonCopy.StyleController = this.layoutControlButtonsMaintenance;
			this.simpleButtonCopy.TabIndex = 2;
			this.simpleButtonCopy.Text = "&Copy";
			this.simpleButtonCopy.Click += this.SimpleButtonCopy_Click;
			// 
			// simpleButtonDelete
			// 
			this.simpleButtonDelete.AutoWidthInLayoutControl = true;
			this.simpleButtonDelete.Location = new Point(110, 14);
			this.simpleButtonDelete.MinimumSize = new Size(94, 0);
			this.simpleButtonDelete.Name = "simpleButtonDelete";
			this.simpleButtonDelete.Size = new Size(94, 22);
			this.simpleButtonDelete.StyleController = this.layoutControlButtonsMaintenance;
			this.simpleButtonDelete.TabIndex = 1;
			this.simpleButtonDelete.Text = "&Delete";
			this.simpleButtonDelete.Click += this.SimpleButtonDelete_Click;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.DefaultLayoutType = LayoutType.Horizontal;
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
			{
				this.layoutControlButtonAdd,
				this.layoutControlButtonDelete,
				this.layoutControlButtonCopy,
				this.layoutControlButtonExport
			});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
			this.layoutControlGroup1.ShowInCustomizationForm = false;
			this.layoutControlGroup1.Size = new Size(1530, 50);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlButtonAdd
			// 
			this.layoutControlButtonAdd.Control = this.simpleButtonAdd;
			this.layoutControlButtonAdd.ControlAlignment = ContentAlignment.MiddleLeft;
			this.layoutControlButtonAdd.Location = new Point(0, 0);
			this.layoutControlButtonAdd.Name = "layoutControlButtonAdd";
			this.layoutControlButtonAdd.Size = new Size(98, 48);
			this.layoutControlButtonAdd.TextSize = new Size(0, 0);
			this.layoutControlButtonAdd.TextVisible = false;
			this.layoutControlButtonAdd.TrimClientAreaToControl = false;
			// 
			// layoutControlButtonDelete
			// 
			this.layoutControlButtonDelete.Control = this.simpleButtonDelete;
			this.layoutControlButtonDelete.ControlAlignment = ContentAlignment.MiddleLeft;
			this.layoutControlButtonDelete.Location = new Point(98, 0);
			this.layoutControlButtonDelete.Name = "layoutControlButtonDelete";
			this.layoutControlButtonDelete.Size = new Size(98, 48);
			this.layoutControlButtonDelete.TextSize = new Size(0, 0);
			this.layoutControlButtonDelete.TextVisible = false;
			this.layoutControlButtonDelete.TrimClientAreaToControl = false;
			// 
			// layoutControlButtonCopy
			// 
			this.layoutControlButtonCopy.Control = this.simpleButtonCopy;
			this.layoutControlButtonCopy.ControlAlignment = ContentAlignment.MiddleLeft;
			this.layoutControlButtonCopy.Location = new Point(196, 0);
			this.layoutControlButtonCopy.Name = "layoutControlButtonCopy";
			this.layoutControlButtonCopy.Size = new Size(98, 48);
			this.layoutControlButtonCopy.TextSize = new Size(0, 0);
			this.layoutControlButtonCopy.TextVisible = false;
			this.layoutControlButtonCopy.TrimClientAreaToControl = false;
			// 
			// layoutControlButtonExport
			// 
			this.layoutControlButtonExport.Control = this.simpleButtonExport;
			this.layoutControlButtonExport.ControlAlignment = ContentAlignment.MiddleLeft;
			this.layoutControlButtonExport.Location = new Point(294, 0);
			this.layoutControlButtonExport.Name = "layoutControlButtonExport";
			this.layoutControlButtonExport.Size = new Size(1216, 48);
			this.layoutControlButtonExport.TextSize = new Size(0, 0);
			this.layoutControlButtonExport.TextVisible = false;
			this.layoutControlButtonExport.TrimClientAreaToControl = false;
			// 
			// popupMenuBaseTreeview
			// 
			this.popupMenuBaseTreeview.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.barButtonItemNew),
				new LinkPersistInfo(this.barButtonItemDelete),
				new LinkPersistInfo(this.barButtonItemCopy),
				new LinkPersistInfo(this.barButtonItemExpandAll, true),
				new LinkPersistInfo(this.barButtonItemExpandRow),
				new LinkPersistInfo(this.barButtonItemCollapseAll),
				new LinkPersistInfo(this.barButtonItemFindReferences)
			});
			this.popupMenuBaseTreeview.Manager = this.barManagerBaseTreeview;
			this.popupMenuBaseTreeview.Name = "popupMenuBaseTreeview";
			this.popupMenuBaseTreeview.BeforePopup += this.PopupMenuBaseGrid_BeforePopup;
			// 
			// barButtonItemNew
			// 
			this.barButtonItemNew.Caption = "&New";
			this.barButtonItemNew.Id = 0;
			this.barButtonItemNew.Name = "barButtonItemNew";
			this.barButtonItemNew.ItemClick += this.PopupNewItem;
			// 
			// barButtonItemDelete
			// 
			this.barButtonItemDelete.Caption = "&Delete";
			this.barButtonItemDelete.Id = 1;
			this.barButtonItemDelete.Name = "barButtonItemDelete";
			this.barButtonItemDelete.ItemClick += this.PopUpDeleteItem;
			// 
			// barButtonItemCopy
			// 
			this.barButtonItemCopy.Caption = "&Copy";
			this.barButtonItemCopy.Id = 2;
			this.barButtonItemCopy.Name = "barButtonItemCopy";
			this.barButtonItemCopy.ItemClick += this.PopUpMenuCopyItem;
			// 
			// barButtonItemExpandAll
			// 
			this.barButtonItemExpandAll.Caption = "&Expand all";
			this.barButtonItemExpandAll.Id = 12;
			this.barButtonItemExpandAll.Name = "barButtonItemExpandAll";
			this.barButtonItemExpandAll.ItemClick += this.BarButtonItemExpandAll_ItemClick;
			// 
			// barButtonItemExpandRow
			// 
			this.barButtonItemExpandRow.Caption = "Expand";
			this.barButtonItemExpandRow.Id = 13;
			this.barButtonItemExpandRow.Name = "barButtonItemExpandRow";
			this.barButtonItemExpandRow.ItemClick += this.BarButtonItemExpandRow_ItemClick;
			// 
			// barButtonItemCollapseAll
			// 
			this.barButtonItemCollapseAll.Caption = "Collapse all";
			this.barButtonItemCollapseAll.Id = 14;
			this.barButtonItemCollapseAll.Name = "barButtonItemCollapseAll";
			this.barButtonItemCollapseAll.ItemClick += this.BarButtonItemCollapseAll_ItemClick;
			// 
			// barManagerBaseTreeview
			// 
			this.barManagerBaseTreeview.DockControls.Add(this.barDockControlTop);
			this.barManagerBaseTreeview.DockControls.Add(this.barDockControlBottom);
			this.barManagerBaseTreeview.DockControls.Add(this.barDockControlLeft);
			this.barManagerBaseTreeview.DockControls.Add(this.barDockControlRight);
			this.barManagerBaseTreeview.Form = this;
			this.barManagerBaseTreeview.Items.AddRange(new BarItem[]
			{
				this.barButtonItemNew,
				this.barButtonItemDelete,
				this.barButtonItemCopy,
				this.barLinkContainerItem1,
				this.barButtonItemRemoveColumnHeaders,
				this.barButtonItemExpandAll,
				this.barButtonItemExpandRow,
				this.barButtonItemCollapseAll,
				this.barButtonItemFindReferences
			});
			this.barManagerBaseTreeview.MaxItemId = 15;
			this.barManagerBaseTreeview.UseAltKeyForMenu = false;
			// 
			// barLinkContainerItem1
			// 
			this.barLinkContainerItem1.Caption = "-";
			this.barLinkContainerItem1.Id = 3;
			this.barLinkContainerItem1.Name = "barLinkContainerItem1";
			// 
			// barButtonItemRemoveColumnHeaders
			// 
			this.barButtonItemRemoveColumnHeaders.Caption = "&Remove column headers";
			this.barButtonItemRemoveColumnHeaders.Id = 10;
			this.barButtonItemRemoveColumnHeaders.Name = "barButtonItemRemoveColumnHeaders";
			// 
			// barButtonItemFindReferences
			// 
			resources.ApplyResources(this.barButtonItemFindReferences, "barButtonItemFindReferences");
			this.barButtonItemFindReferences.Id = 9;
			this.barButtonItemFindReferences.Name = "barButtonItemFindReferences";
			this.barButtonItemFindReferences.ItemClick += this.barButtonItemFindReferences_ItemClick;
			// 
			// timerScrollingByDraging
			// 
			this.timerScrollingByDraging.Interval = 75;
			this.timerScrollingByDraging.Tick += this.timerScrollingByDragging_Tick;
			// 
			// BaseTreeViewUC
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(this.fFentavexGridControl);
			Controls.Add(this.layoutControlButtonsMaintenance);
			Controls.Add(this.barDockControlLeft);
			Controls.Add(this.barDockControlRight);
			Controls.Add(this.barDockControlBottom);
			Controls.Add(this.barDockControlTop);
			Margin = new System.Windows.Forms.Padding(4);
			Name = "BaseTreeViewUC";
			Size = new Size(1530, 740);
			((ISupportInitialize) (this.fFentavexGridControl)).EndInit();
			((ISupportInitialize) (this.fMainGridView)).EndInit();
			((ISupportInitialize) (this.repositoryItemCheckEdit)).EndInit();
			((ISupportInitialize) (this.repositoryItemNumericEdit)).EndInit();
			((ISupportInitialize) (this.fDetailGridView)).EndInit();
			((ISupportInitialize) (this.layoutControlButtonsMaintenance)).EndInit();
			this.layoutControlButtonsMaintenance.ResumeLayout(false);
			((ISupportInitialize) (this.layoutControlGroup1)).EndInit();
			((ISupportInitialize) (this.layoutControlButtonAdd)).EndInit();
			((ISupportInitialize) (this.layoutControlButtonDelete)).EndInit();
			((ISupportInitialize) (this.layoutControlButtonCopy)).EndInit();
			((ISupportInitialize) (this.layoutControlButtonExport)).EndInit();
			((ISupportInitialize) (this.popupMenuBaseTreeview)).EndInit();
			((ISupportInitialize) (this.barManagerBaseTreeview)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region IBaseUC implementation

		/// <summary>
		/// These explicit interface members forward Name, Tag and Enabled to the control's own
		/// properties.
		/// </summary>
		string IBaseUC.Name
		{
			get { return Name; }
			set { Name = value; }
		}

		object IBaseUC.Tag
		{
			get { return Tag; }
			set { Tag = value; }
		}

		bool IBaseUC.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		#endregion

		#region IContextMenuUC

		bool IContextMenuUC.ContainsFocus => ContainsFocus;

		#endregion

		/// <summary>
		/// Tells GridView_InitNewRow whether the row being initialised is a plain new row or a
		/// copy.
		/// </summary>
		private enum NewRecordStatus
		{
			IsNew = 0,
			IsCopy = 1,
		}
	}
}
