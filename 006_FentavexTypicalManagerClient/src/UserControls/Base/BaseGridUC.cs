/*
 * A DevExpress grid user control whose main view, plain or banded, is chosen at construction and
 * which owners drive through events rather than subclassing. Add and Copy go through AddNewRow,
 * which records whether the row is new or copied before GridView.AddNewRow raises InitNewRow;
 * InitNewRow lets handlers fill the object, and RowUpdated later reports the committed row.
 * Deleting runs the chain OnAllowDelete, ValidateRemove, confirmation, BeforeDelete, then
 * DeleteRecord or IRemovable.Remove, and ends with Save. The drag and drop handlers are attached
 * according to DragDropMode. Grid layouts are saved per view as byte arrays, and they are restored
 * once the control has loaded and has a data source.
 */
namespace Fentavex.TypicalManager.Client.UserControls.Base
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraBars;
	using DevExpress.XtraGrid.Views.Layout;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
	using DevExpress.XtraGrid.Localization;
	using DevExpress.Data;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using DevExpress.Data.Filtering;
	using DevExpress.XtraGrid.Menu;
	using System.Runtime.Caching;
	using Fentavex.TypicalManager.Client.Controllers;
	using Fentavex.TypicalManager.Client.Components.GridControl;
	using Fentavex.TypicalManager.Client.Interfaces.Utils;
	using Fentavex.TypicalManager.Common.UI.Extensions;
	using DevExpress.XtraLayout;
	using DevExpress.XtraLayout.Utils;
	using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
	using DevExpress.XtraPrinting;
	using DevExpress.Utils;
	using DevExpress.Utils.Menu;
	using Fentavex.TypicalManager.Utils.Exceptions;
	using Fentavex.TypicalManager.Client.Exceptions;
	using System.ComponentModel;
	using System.Reflection;
	using Fentavex.TypicalManager.Client.Utils;
	using Fentavex.TypicalManager.Common.UI;
	using Fentavex.TypicalManager.Common.UI.Events;
	using static Fentavex.TypicalManager.Common.UI.GuiSupport;
	using Fentavex.TypicalManager.Common.UI.Interfaces;
	using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
	using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using Fentavex.TypicalManager.Interface.Enum;
	using Fentavex.TypicalManager.Utils.Extensions;
	using ValidateRowEventArgs = DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs;
	using Message = Fentavex.TypicalManager.Client.Properties.Resources;

	public partial class BaseGridUC : BaseGridBaseUC, Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC, IButtonExtender, IBarButtonExtender
	{
		private readonly ToolTip fToolTip = new ToolTip();
		/// <summary>
		/// Focused row handle captured when the last add or copy started. InitNewRow derives the
		/// new row's sequence number from this row when the handle is non-negative; -1 means no
		/// row.
		/// </summary>
		private int fTargetRowHandle = -1;
		/// <summary>
		/// These flags back the Show...Button properties, and the context menu and the Delete key
		/// also read them. SetButtonsVisibility writes them directly, so it skips the setters'
		/// layout changes.
		/// </summary>
		private bool fShowNewButton = true;
		private bool fShowCopyButton = true;
		private bool fShowDeletingButton = true;
		/// <summary>
		/// Starts true, matching the designer's MultiSelect setting on gridViewBase.
		/// </summary>
		private bool fMultiSelectMode = true;

		/// <summary>
		/// Decides which button panels are visible and whether ManualPopUpMenu replaces the
		/// built-in context menu.
		/// </summary>
		private readonly GuiView fViewMode;
		/// <summary>
		/// Decides which drag and drop handlers SetDragDrop attaches, and whether SetDefaultSorting
		/// does anything.
		/// </summary>
		private readonly DragDropMode fDragDropMode;
		/// <summary>
		/// Turns the dragged data into an IDragObject in both DragOver and DragDrop.
		/// </summary>
		private readonly IDragDropHelper fDragDropHelper;
		/// <summary>
		/// Armed by MouseDown only for a left click, with no modifier keys, on a data row.
		/// MouseMove starts a drag only while this is set, then clears it.
		/// </summary>
		private GridHitInfo fDownHitInfo;
		/// <summary>
		/// Source record of a copy; it is handed to CopyRecord in InitNewRow or to CopyManual.
		/// </summary>
		private IFentavexBase fCopyRecord;
		/// <summary>
		/// Set by AddNewRow before the grid adds the row, so that InitNewRow and RowUpdated can
		/// tell a new row from a copy. A row added any other way sees the value left by the last
		/// AddNewRow.
		/// </summary>
		private NewRecordStatus fNewRecordStatus;
		/// <summary>
		/// Scroll step of -1, 0 or 1 set by DragOver near the grid edges; DoScrollView applies it
		/// once and resets it to 0.
		/// </summary>
		private int fAutoScroll;
		/// <summary>
		/// Becomes true once a saved layout is applied or the first-shown setup runs; after that
		/// the first-shown path returns at once.
		/// </summary>
		private bool fLayoutSettingsRestored;
		private enum NewRecordStatus
		{
			IsNew,
			IsCopy,
		}
		/// <summary>
		/// Specifies the control's grid mode
		/// <para>In    <see cref="GridView" />: Uses <see cref="DevExpress.XtraGrid.GridControl" />, and <see cref="FentavexGridView" /> objects.</para>
		/// <para>In    <see cref="BandedView" />: Uses <see cref="DevExpress.XtraGrid.GridControl" />, and <see cref="BandedGridView" />.</para>
		/// <para>In    <see cref="LookUpView" />: Not implemented yet</para>
		/// </summary>
		public enum GridMode
		{
			/// <summary>Uses <see cref="DevExpress.XtraGrid.GridControl" />, and <see cref="FentavexGridView" /> objects</summary>
			GridView,
			/// <summary> Uses <see cref="DevExpress.XtraGrid.GridControl" />, and different <see cref="BandedGridView" />.</summary>
			BandedView,
			/// <summary>Not implemented yet.</summary>
			LookUpView
		}

		/// <summary>
		/// A maintenance grid, as the controllers that make it configure it at once; its rows can be dragged (the library
		/// lists beside a screen's tree, e.g. Hardware configuration's stations and units).
		/// </summary>
		public BaseGridUC() : this(GuiView.Maintenance, DragDropMode.Drag) { }

		/// <summary>
		/// Grid mode GridView with no drag and drop.
		/// </summary>
		public BaseGridUC(GuiView viewMode)
			: this(viewMode, DragDropMode.None)
		{ }

		public BaseGridUC(GuiView viewMode, DragDropMode dragDropMode)
			: this(viewMode, dragDropMode, Position.None)
		{ }

		public BaseGridUC(GridMode gridMode, GuiView viewMode)
			: this(gridMode, viewMode, DragDropMode.None)
		{ }

		/// <summary>
		/// Builds a default DragDropHelper over a new TreeListHelper.
		/// </summary>
		public BaseGridUC(GridMode gridMode, GuiView viewMode, DragDropMode dragDropMode)
			: this(gridMode, viewMode, dragDropMode, Position.None, new DragDropHelper(new TreeListHelper()))
		{ }

		/// <summary>
		/// Of all the constructors, only this overload sets fToolTip to show always.
		/// </summary>
		public BaseGridUC(GridMode gridMode, GuiView viewMode, DragDropMode dragDropMode, Position position)
			: this(gridMode, viewMode, dragDropMode, position, new DragDropHelper(new TreeListHelper()))
		{
			fToolTip.ShowAlways = true;
		}

		/// <summary>
		/// Fixes the grid mode to GridView.
		/// </summary>
		public BaseGridUC(GuiView viewMode, DragDropMode dragDropMode, Position position)
			: this(GridMode.GridView, viewMode, dragDropMode, position, new DragDropHelper(new TreeListHelper()))
		{ }

		public BaseGridUC(GridMode gridMode, GuiView viewMode, DragDropMode dragDropMode, Position position, IDragDropHelper dragDropHelper)
			: base(position)
		{
			dragDropHelper.ArgumentNotNull("dragDropHelper");

			// The designer must build the views before SetMainView picks one, and GridView must be
			// set before GridController and InitGridViewSettings use it.
			InitializeComponent();
			fViewMode = viewMode;
			fDragDropMode = dragDropMode;

			SetMainView(gridMode);
			toolTipControllerGrid.SetToolTipDuration(15);
			// From here on the grid's ToolTipController property and the drop hints in
			// CheckAcceptDropRecords use the same controller.
			GridControl.ToolTipController = toolTipControllerGrid;

			fDragDropHelper = dragDropHelper;
			// Built only after the main view is chosen, and it receives the same grid mode.
			GridController = new GridController(this, gridControlBase, gridMode);
			SetButtonsVisibility();

			InitGridViewSettings();
		}

		/// <summary>
		/// Raised in InitNewRow for a new row, not a copy, with the new row's object.
		/// </summary>
		public event NewObjectEventHandler OnNewObjectAdded;
		/// <summary>
		/// Raised after OnNewObjectAdded with a sequence number: the target row's number plus 1, or
		/// 0 when no target row was focused.
		/// </summary>
		public event NewSequenceObjectEventHandler OnNewSequenceObjectEventHandler;
		/// <summary>
		/// When set, Add raises it and adds no grid row itself.
		/// </summary>
		public event NewEventHandler AddNewUnknownTypeRecord;
		/// <summary>
		/// Setting Cancel on the CancelEventArgs stops Add before anything changes.
		/// </summary>
		public event BeforeAddNewRow OnBeforeAddNewRow;
		/// <summary>
		/// Returning false stops Copy before the focused record is read.
		/// </summary>
		public event BeforeCopiedRow OnBeforeCopiedRow;
		/// <summary>
		/// Raised by RowUpdated when the committed new-item row came from Add.
		/// </summary>
		public event RowAdded OnOnRowAdded;
		public event RowCopied OnRowCopied;
		/// <summary>
		/// Receives the source and the new object in InitNewRow while a copying progress dialog is
		/// shown.
		/// </summary>
		public event Copy CopyRecord;
		/// <summary>
		/// When set, a copy adds no grid row; the handler receives the source record instead.
		/// </summary>
		public event CopyManual CopyManual;
		/// <summary>
		/// When set, Copy hands it the focused record and does nothing further.
		/// </summary>
		public event CopyBaseType CopyBaseTypeRecord;
		/// <summary>
		/// Raised by the OK button with the view and the selected records.
		/// </summary>
		public event Select SelectRecords;
		/// <summary>
		/// Receives the view and the focused row as IFentavexBase, or null.
		/// </summary>
		public event OnChanged FocusedRowChanged;
		/// <summary>
		/// A handler that sets StandardDeleteAction to false on its arguments replaces the default
		/// loop over IRemovable.Remove.
		/// </summary>
		public event DoDeleteEventHandler DeleteRecord;
		/// <summary>
		/// A handler that sets StandardValidateAction to false skips the per-record ValidateRemove
		/// checks.
		/// </summary>
		public event DoValidateEventHandler ValidateRecord;
		/// <summary>
		/// Asked after the confirmation dialog; false aborts before any record is removed.
		/// </summary>
		public event BeforeDelete BeforeDelete;
		/// <summary>
		/// Raised on a drop; the first of its LinkedItems, when present in the view, receives
		/// focus.
		/// </summary>
		public event SetLinkEventHandler SetRecordLink;
		/// <summary>
		/// Asked during drag over; false rejects the drop and its ErrorMessages are shown as a
		/// hint.
		/// </summary>
		public event AcceptObjects AcceptRecords;
		/// <summary>
		/// May replace the data source with another collection or supply column sort orders; see
		/// SetDefaultSorting.
		/// </summary>
		public event SortingEventHandler OnGetDefaultSorting;
		/// <summary>
		/// Raised for data rows before the selected-row back color is applied, so that color
		/// overrides the handler's.
		/// </summary>
		public event RowCellStyleEventHandler RowCellSetStyleEvent;
		/// <summary>
		/// When a handler sets Handled, its ReadOnly value overrides the column's ReadOnly option.
		/// </summary>
		public event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;
		/// <summary>
		/// When set, a double-click raises it with the focused row instead of entering edit mode.
		/// </summary>
		public event DoubleClickRecordEventHandler DoubleClickRecord;
		/// <summary>
		/// Returning false aborts the delete; its out parameter decides whether the confirmation
		/// dialog is shown.
		/// </summary>
		public event AllowDelete OnAllowDelete;
		public event AllowCopy OnAllowCopy;
		public event EventHandler OnImport;
		public event EventHandler OnMainShownEditor;
		/// <summary>
		/// Decides in DragOver whether dropped files are accepted.
		/// </summary>
		public event AcceptDocuments AcceptOuterDocuments;
		public event AfterValidateEventHandler AfterCellValueValidate;
		public event AfterValidateEventHandler AfterRowValidate;
		/// <summary>
		/// Receives true from the Select menu item and false from Deselect; whether it is set also
		/// decides if both items are shown.
		/// </summary>
		public event SelectionStatusChanged OnSelectionStatusChanged;
		public event FindAllReferencesEventHandler OnFindReferences;
		public event KeyEventHandler OnCtrlCopy;
		public event KeyEventHandler OnCtrlPaste;
		/// <summary>
		/// Relays the view's CustomColumnDisplayText to internal subscribers.
		/// </summary>
		internal event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

		/// <summary>
		/// When true, Escape on an edited or new row also calls BusinessServices.Data.CancelAll.
		/// </summary>
		public bool CancelAllOnEscape { get; set; } = true;
		/// <summary>
		/// When true, a row that passes validation in ValidateRow is saved at once.
		/// </summary>
		public bool AutoSave { get; set; } = true;
		/// <summary>
		/// When false, the CellValueChanged and ValidateRow handlers return without validating.
		/// </summary>
		public bool AutoValidateRow { get; set; } = true;
		/// <summary>
		/// Worked out on each read through GetContextPopupMenu, so it follows later changes to
		/// ManualPopUpMenu.
		/// </summary>
		public DevExpress.XtraBars.PopupMenu PopupMenu => GetContextPopupMenu();
		/// <summary>
		/// A method group, so every call reads the selection as it is at that moment.
		/// </summary>
		public Func<IEnumerable<object>> QueryCommandParameter => GetSelectedRecords<object>;
		public LayoutControl PanelLayoutControl { get { return layoutControlButtonsMaintenance; } }

		[Browsable(false)]
		public GridController GridController { get; private set; }
		IGridController IBaseGridUC.GridController => GridController;

		/// <summary>
		/// After construction this is toolTipControllerGrid.
		/// </summary>
		public ToolTipController ToolTipController => GridControl.ToolTipController;

		[Browsable(false)]
		public GridControl GridControl => gridControlBase;
		[Browsable(false)]
		public GridView GridView { get; private set; }
		public PopupMenu ManualPopUpMenu { get; set; }
		public bool ShowCreateNewButton
		{
			get { return fShowNewButton; }
			set
			{
				// Only a change calls SetNewButton, so setting the current value again does
				// nothing.
				if (value == fShowNewButton)
					return;

				fShowNewButton = value;

				SetNewButton(fShowNewButton);
			}
		}
		public bool ShowDeletingButton
		{
			get { return fShowDeletingButton; }
			set
			{
				if (value == fShowDeletingButton)
					return;

				fShowDeletingButton = value;

				// The flag also decides whether the Delete key deletes rows.
				SetDeleteButton(fShowDeletingButton);
			}
		}
		public bool ShowCopyingButton
		{
			get { return fShowCopyButton; }
			set
			{
				if (value == fShowCopyButton)
					return;

				fShowCopyButton = value;

				SetCopyButton(fShowCopyButton);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show export excel button].
		/// </summary>
		/// <value><c>true</c> if [show export excel button]; otherwise, <c>false</c>.</value>
		public bool ShowExportExcelButton
		{
			// The button's Tag holds an ImportExportOption. SetButtonsVisibility assigns it for
			// every view mode, so this unboxing has a value after construction.
			get { return (ImportExportOption)simpleButtonImportExport.Tag == ImportExportOption.Export; }
			set
			{
				// Setting false stores None, which also turns off ImportExport.
				simpleButtonImportExport.Tag = value ? ImportExportOption.Export : ImportExportOption.None;
				SetExportExcelButtonVisibilityAndCaption();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show import export button].
		/// </summary>
		/// <value><c>true</c> if [show import export button]; otherwise, <c>false</c>.</value>
		public bool ShowImportExportButton
		{
			get { return (ImportExportOption)simpleButtonImportExport.Tag == ImportExportOption.ImportExport; }
			set
			{
				// Setting false stores None, which also turns off Export.
				simpleButtonImportExport.Tag = value ? ImportExportOption.ImportExport : ImportExportOption.None;
				SetExportExcelButtonVisibilityAndCaption();
			}
		}

		public enum ImportExportOption
		{
			None, //Neither import nor export
			Export,
			ImportExport //Both import and export
		}
		public bool MultiSelectMode
		{
			get
			{
				return fMultiSelectMode;
			}

			set
			{
				if (fMultiSelectMode == value)
					return;

				fMultiSelectMode = value;

				SetMultiSelectMode(fMultiSelectMode);
			}
		}

		protected override bool GetIsModified()
		{
			// Modified means an open editor holds a changed value, or the focused row is the
			// pending new-item row; && binds before ||.
			return GridView != null && (GridView.IsEditing && GridView.ActiveEditor.IsModified || GridView.IsNewItemRow(GridView.FocusedRowHandle));
		}

		#region Public
		/// <summary>
		/// For more documentation see    <see cref="DevExpress.XtraGrid.Views.Grid.GridView.OptionsView.ShowDetailButtons" />.
		/// </summary>
		public bool ShowDetails
		{
			// In design mode this reports true and ignores writes.
			get { return DesignMode || GridView.OptionsView.ShowDetailButtons; }
			set
			{
				if (!DesignMode && value != GridView.OptionsView.ShowDetailButtons)
				{
					GridView.OptionsView.ShowDetailButtons = value;
				}
			}
		}
		public bool EnableSelectMode
		{
			// The getter reads only the focused-row flag, while the setter changes the row and
			// cell flags together.
			get { return DesignMode || GridView.OptionsSelection.EnableAppearanceFocusedRow; }
			set
			{
				if (DesignMode || value == GridView.OptionsSelection.EnableAppearanceFocusedRow)
					return;

				GridView.OptionsSelection.EnableAppearanceFocusedRow = value;
				GridView.OptionsSelection.EnableAppearanceFocusedCell = value;
			}
		}
		public bool AllowColumnMoving
		{
			get { return DesignMode || GridView.OptionsCustomization.AllowColumnMoving; }
			set
			{
				if (!DesignMode)
					GridView.OptionsCustomization.AllowColumnMoving = value;
			}
		}

		public bool AllowFiltering
		{
			get { return DesignMode || GridView.OptionsCustomization.AllowFilter; }
			set
			{
				if (DesignMode)
					return;

				GridView.OptionsCustomization.AllowFilter = value;
				// Turning filtering on shows the filter panel in Default mode, which replaces the
				// designer's ShowAlways; turning it off hides the panel.
				GridView.OptionsView.ShowFilterPanelMode = GridView.OptionsCustomization.AllowFilter ? ShowFilterPanelMode.Default : ShowFilterPanelMode.Never;
			}
		}
		/// <summary>
		/// Method to set up a new gridview. Use this method to assign new list to the gridview.
		/// <para>It sets the gridview state to default.</para>
		/// </summary>
		public void InitDisplay()
		{
			// Set default row. If no rows are after sorting and filtering, the only way to add new rows is by new button.
			SetActiveRow(null);
		}

		/// <summary>
		/// Method to set focus to changed rowObject.
		/// </summary>
		/// <param name="rowObject">row object that should be focused</param>
		public void SetActiveRow(object rowObject)
		{
			bool found = false;
			// With no rows nothing is selected or focused, but FocusedRowChanged is still raised
			// below.
			if (GridView.RowCount > 0)
			{
				UnselectSelectedRows();
				if (rowObject != null)
				{
					// int.MinValue means the object is null or is not among the data rows.
					int rowHandle = GetRowHandle(rowObject);
					if (rowHandle != int.MinValue)
					{
						GridView.SelectRow(rowHandle);
						GridView.FocusedRowHandle = rowHandle;
						found = true;
					}
				}

				// Falls back to the first row when the object is null or was not found.
				if (!found)
				{
					GridView.MoveFirst();
					GridView.SelectRow(0);
				}
			}

			// Raised on every path, so listeners learn of the focus even when it did not move.
			DoFocusedNodeChanged(GridView, GridView.FocusedRowHandle);
		}

		internal List<IFentavexBase> GetGroupAndRowsRecords(bool selectedOnly)
		{
			// Unlike GetSelectedRecords, this goes through GridHelper.GetObjectToProcess, which
			// takes a flag for selected rows only.
			return GridHelper.GetObjectToProcess<IFentavexBase>(GridView, selectedOnly).ToList();
		}

		/// <summary>
		/// Returns all selected records. Returns Count equal to 0 when no records are selected.
		/// </summary>
		public List<IFentavexBase> GetSelectedRecords()
		{
			return GridHelper.GetSelectedRows<IFentavexBase>(GridView);
		}
		/// <summary>
		/// Returns all selected records. Returns Count equal to 0 when no records are selected.
		/// </summary>
		public List<T> GetSelectedRecords<T>() where T : class
		{
			return GridHelper.GetSelectedRows<T>(GridView);
		}
		/// <summary>
		/// Gets the focused record. Returns null if not available.
		/// <remarks>Always use the    <see cref="GetSelectedRecords{T}" /> method to get the selected record(s)</remarks>
		/// </summary>

		public FentavexBase GetFocusedRecord()
		{
			return GridHelper.GetFocusedRow<FentavexBase>(GridView);
		}
		/// <summary>
		/// Gets the focused record. Returns null if not available.
		/// <remarks>Always use the    <see cref="GetSelectedRecords{T}" /> method to get the selected record(s)</remarks>
		/// </summary>
		public T GetFocusedRecord<T>() where T : class
		{
				return GridHelper.GetFocusedRow<T>(GridView);
		}

		internal void ExportToExcel()
		{
			// The file name comes from GetExportFileName.
			GridView.ExportToExcel(GetExportFileName());
		}
		#endregion

		#region Methods IBaseGridUC
		void IBaseGridUC.AddObject()
		{
			// The explicit interface member forwards to the protected AddObject, which runs the
			// same Add as the New button.
			AddObject();
		}
		protected void AddObject()
		{
			Add();
		}

		internal void CopyObject()
		{
			Copy();
		}

		internal void ImportObjects()
		{
			Import();
		}

		internal void ImportObjects(object sender, EventArgs e)
		{
			Import(sender, e);
		}
		void IBaseGridUC.DeleteObjects()
		{
			DeleteRows();
		}
		public void DeleteObjects()
		{
			DeleteRows();
		}
		public override bool ValidData()
		{
			// GetColumnError reads the focused row, so each row is focused in turn. The loop stops
			// at the first row with an error and leaves it focused; an empty grid returns true.
			for (int i = 0; i < GridView.RowCount; ++i)
			{
				GridView.FocusedRowHandle = i;

				foreach (GridColumn column in GridView.VisibleColumns)
				{
					if ((GridView.GetColumnError(column)).IsNotEmpty())
					{
						return false;
					}
				}
			}
			return true;
		}

		public override void RemoveDelegates()
		{
			if (GridControl != null)
			{
				// The data source is detached before the base class removes its delegates.
				GridControl.DataSource = null;
			}

			base.RemoveDelegates();
		}

		/// <summary>
		/// Sorts the columns with default order.
		/// </summary>
		public void SortWithDefaultOrder()
		{
			// Applies the default order only when no column is sorted, or when every sort entry is
			// None.
			if (GridView.SortInfo.Count == 0 || GridView.SortInfo.All(x => x.SortOrder == ColumnSortOrder.None))
			{
				SetDefaultGridViewOrder();
			}
		}

		internal void SetInEditMode()
		{
			// Does nothing on an empty grid.
			if (GridView.RowCount <= 0)
				return;

			GridView.MoveFirst();
			GridView.Focus();
			GridView.SelectRow(GridView.FocusedRowHandle);
			SetFirstEditableColumn(GridView);
			SetEditMode();
		}

		public void BeginDataUpdate()
		{
			// Each Begin call must be matched by its End call, or the view stays locked.
			GridView.BeginDataUpdate();
		}

		public void BeginUpdate()
		{
			GridView.BeginUpdate();
		}

		public void EndDataUpdate()
		{
			GridView.EndDataUpdate();
		}

		public void EndUpdate()
		{
			GridView.EndUpdate();
		}

		internal void AddMenuEntryToPopup(BarButtonItem barButton)
		{
			// Appends to whichever menu GetContextPopupMenu returns at call time; a
			// ManualPopUpMenu set later does not receive the item.
			PopupMenu myContextPopup = GetContextPopupMenu();
			myContextPopup.LinksPersistInfo.Insert(myContextPopup.LinksPersistInfo.Count,
				new LinkPersistInfo(barButton));
		}

		#endregion Methods IBaseGridUC

		#region Methods IGridViewUC

		void IBaseGridUC.Save()
		{
			Save();
		}
		protected internal void Save()
		{
			Save(GridView);
		}

		public void SetRepositoryItemReadOnlyState(GridView gridView, GridColumn column, int rowHandle, RepositoryItem repositoryItem)
		{
			// The auto-filter row is never made read-only.
			if (rowHandle == GridControl.AutoFilterRowHandle)
			{
				return;
			}

			// Only text edit items are changed, and only when a BeforeShowingGridEditor handler
			// sets Handled; gridView is passed as the sender.
			if (repositoryItem is RepositoryItemTextEdit textEditRepositoryItem)
			{
				BeforeShowingGridEditorEventArgs e = new BeforeShowingGridEditorEventArgs(column, rowHandle);
				BeforeShowingGridEditor?.Invoke(gridView, e);
				if (e.Handled)
				{
					textEditRepositoryItem.ReadOnly = e.ReadOnly;
				}
			}
		}

		public bool HasColumnErrors()
		{
			return GridView.HasColumnErrors;
		}

		void IBaseGridUC.SetEditMode()
		{
			// The UI is responsible for starting the edit mode
			SetEditMode();
		}
		internal void SetEditMode()
		{
			// Edit mode is started by simulating F2 through the key handler, so CanProcessGridKey
			// applies; on a focused group row nothing happens.
			GridControlBase_ProcessGridKey(null, new KeyEventArgs(Keys.F2));
		}
		internal void RefreshCurrentRow()
		{
			GridView.RefreshRow(GridView.FocusedRowHandle);
		}
		internal void SetImportExportButtonCaption(string caption)
		{
			simpleButtonImportExport.Text = caption;
		}
		#endregion

		// Puts special provided layoutControlItems in sequential order within the buttons if needed is (Use case: Print or Reports)
		public virtual void AddLayoutItem(LayoutControlItem layoutControlItem, int index)
		{
			// The new item goes to the right of Items[index]. Given the designer's order New,
			// Delete, Copy, Export, an index of 1 places it after Delete.
			if (layoutControlGroup1.Items.Any())
				layoutControlGroup1.AddItem(layoutControlItem, layoutControlGroup1.Items[index], InsertType.Right);
			else //Items list is empty
				layoutControlGroup1.AddItem(layoutControlItem);
		}
		public PopupMenu GetContextPopupMenu()
		{
			// ManualPopUpMenu replaces the built-in menu only in PopUp and SelectPopUp modes, and
			// only when it is set.
			return (fViewMode == GuiView.PopUp || fViewMode == GuiView.SelectPopUp) && (ManualPopUpMenu != null) ? ManualPopUpMenu : popupMenuBaseGrid;
		}

		#region Public DisableButtons

		/// <summary>
		/// Sets the state of the buttons to a disabled state, User is of this object is advised to enable buttons as necessary afterwards.
		/// </summary>
		public void DisableButtons()
		{
			// Only the Enabled flags change; visibility stays as it is.
			simpleButtonCopy.Enabled = false;
			simpleButtonDelete.Enabled = false;
			simpleButtonAdd.Enabled = false;
			simpleButtonImportExport.Enabled = false;
			barButtonItemNew.Enabled = false;
			barButtonItemDelete.Enabled = false;
			barButtonItemCopy.Enabled = false;
			simpleButtonOK.Enabled = false;
			simpleButtonCancel.Enabled = false;
		}

		#endregion

		#region Event Handlers

		private void SimpleButtonAdd_Click(object sender, EventArgs e)
		{
			Add();
		}

		private void SimpleButtonCopy_Click(object sender, EventArgs e)
		{
			Copy();
		}

		private void GridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Picture columns never open an editor.
			if (sender is ColumnView gridView)
			{
				if (gridView.FocusedColumn?.ColumnEdit is RepositoryItemPictureEdit)
				{
					e.Cancel = true;
					return;
				}
			}

			// Any other editor opens only while EditMode is on, which F2, SetFocusNewRow and
			// double-click set, and only while AllowEditOnDoubleClick is true.
			e.Cancel = !AllowEditOnDoubleClick || !EditMode;
		}

		private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// CurrentRowHandle is updated even for the new-item row, before that row returns
			// early.
			CurrentRowHandle = e.FocusedRowHandle;
			if (GridView.IsNewItemRow(e.FocusedRowHandle))
				return;

			// During a selection gesture the selection collapses to the newly focused row.
			if (GridView.State == GridState.Selection)
			{
				GridView.ClearSelection();
				GridView.SelectRow(e.FocusedRowHandle);
			}

			DoFocusedNodeChanged(GridView, CurrentRowHandle);
		}

		private void GridControlBase_ProcessGridKey(object sender, KeyEventArgs e)
		{
			if (!CanProcessGridKey(e))
				return;

			// On the new-item row, Down, or Tab from the last column of the Columns collection,
			// commits the row, which raises validation. KeyData is compared exactly, so Shift+Tab
			// does not commit.
			if (GridView.IsNewItemRow(GridView.FocusedRowHandle))
			{
				if (e.KeyData == Keys.Down
				    || (e.KeyData == Keys.Tab && Equals(GridView.FocusedColumn, GridView.Columns[GridView.Columns.Count - 1])))
				{
					GridView.CloseEditor();
					GridView.UpdateCurrentRow();
					e.Handled = true;
				}
			}

			switch (e.KeyCode)
			{
				case Keys.F2:
					ProcessF2Key(e);
					break;

				case Keys.F5:
					ProcessF5Key();
					// F5 returns early and leaves CurrentRowHandle as it was.
					return;

				case Keys.Delete:
					// Ctrl+Delete and Alt+Delete are left to the grid.
					if (!e.Control && !e.Alt)
						ProcessDeleteKey(e);
					break;

				case Keys.Escape:
					ProcessEscapeKey();
					break;

				case Keys.C:
					if (e.Control)
						ProcessControlCKey(sender, e);
					break;

				case Keys.V:
					if (e.Control)
						ProcessControlVKey(sender, e);
					break;
			}
			// Syncs CurrentRowHandle with whatever focus the handled key produced.
			CurrentRowHandle = GridView.FocusedRowHandle;
		}

		private void ProcessF2Key(KeyEventArgs e)
		{
			EditMode = true;
			GridView.ShowEditor();
			e.Handled = true;
		}

		private void ProcessF5Key()
		{
			// ReloadDataDb comes from the base class.
			ReloadDataDb();
		}

		private void ProcessDeleteKey(KeyEventArgs e)
		{
			// Deletes rows only when deleting is allowed and no editor is open, so Delete inside
			// an editor still removes text.
			if (fShowDeletingButton && !GridView.IsEditing)
			{
				DeleteRows();
				e.Handled = true;
			}
		}

		private void ProcessEscapeKey()
		{
			// Escape does nothing unless an editor is open or the new-item row is focused.
			if (!GridView.IsEditing && !GridView.IsNewItemRow(GridView.FocusedRowHandle))
				return;

			if (GridView.IsNewItemRow(GridView.FocusedRowHandle))
			{
				// A pending new object that is IRemovable is removed and saved before the edit is
				// cancelled.
				if (GridView.GetFocusedRow() is IRemovable newObject)
				{
					newObject.Remove();
					Save();
				}
			}

			GridView.CancelUpdateCurrentRow();

			if (CancelAllOnEscape)
			{
				BusinessServices.Data.CancelAll();
			}
			EditMode = false;
			// Afterwards the new-row display is turned off and the focused row is selected again,
			// with focus on its first editable column.
			SetNewRowDisplay(false);
			SetSelectionCurrentRow(GridView);
		}

		private void ProcessControlCKey(object sender, KeyEventArgs e)
		{
			OnCtrlCopy?.Invoke(sender, e);
		}

		private void ProcessControlVKey(object sender, KeyEventArgs e)
		{
			OnCtrlPaste?.Invoke(sender, e);
		}

		private void SimpleButtonDelete_Click(object sender, EventArgs e)
		{
			DeleteRows();
		}

		private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Validation runs on every cell change only when AutoValidateRow is on.
			if (!AutoValidateRow || !(sender is GridView gridView))
			{
				return;
			}
			FentavexBase fentavexBase = gridView.GetRow(e.RowHandle) as FentavexBase;
			ValidateRowEventArgs validateRowEventArgs = new ValidateRowEventArgs(e.RowHandle, fentavexBase);

			// Of the columns ValidateRows returns, only the first is passed on to ValidateRowArgs.
			GridColumn columnWithError = ValidateRows(gridView, validateRowEventArgs).FirstOrDefault();

			ValidateRowArgs(gridView, validateRowEventArgs, false, columnWithError);

			// Listeners are told whether any column error remains after this cell's change.
			AfterCellValueValidate?.Invoke(this, new AfterValidateEventArgs(gridView.HasColumnErrors));
		}

		private void GridView_ValidateRowAndAutoSave(object sender, ValidateRowEventArgs e)
		{
			if (!AutoValidateRow || !(sender is GridView gridView))
			{
				return;
			}
			ValidateView(gridView, e, false);
			AfterRowValidate?.Invoke(this, new AfterValidateEventArgs(!e.Valid));
			// A valid row is saved immediately when AutoSave is on; an invalid one is only
			// reported through AfterRowValidate.
			if (e.Valid && AutoSave)
			{
				Save();
			}
		}

		private void GridView_RowUpdated(object sender, RowObjectEventArgs e)
		{
			if (!(sender is GridView gridView))
				return;

			// Only the new-item row raises these events, and only when it holds an IFentavexBase.
			if (!gridView.IsNewItemRow(e.RowHandle) || !(e.Row is IFentavexBase newFentavexObject))
				return;

			// Uses the status recorded by the last AddNewRow.
			switch (fNewRecordStatus)
			{
				case NewRecordStatus.IsNew:
					OnOnRowAdded?.Invoke(newFentavexObject);
					break;
				case NewRecordStatus.IsCopy:
					OnRowCopied?.Invoke(newFentavexObject);
					break;
			}
		}

		// Set the default value in new record
		private void GridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			// The new-item row is the focused row while InitNewRow runs.
			IFentavexBase newObject = GetObjectByRowHandle(GridView.FocusedRowHandle) as IFentavexBase;

			switch (fNewRecordStatus)
			{
				case NewRecordStatus.IsNew:
					OnNewObjectAdded?.Invoke(this, new NewObjectEventArgs(newObject));

					if ((OnNewSequenceObjectEventHandler != null))
					{
						// Example: if row handle 3 was focused and its SequenceNumber is 7, the
						// new object gets 8. A target row that is not ISequenceNumber makes
						// GetSequenceNumber throw.
						OnNewSequenceObjectEventHandler(this, fTargetRowHandle >= 0
							? new NewSequenceObjectEventArgs(newObject, GetSequenceNumber(GetObjectByRowHandle(fTargetRowHandle)) + 1)
							: new NewSequenceObjectEventArgs(newObject, 0));
						// Posted with BeginInvoke so the refresh runs after this event finishes
						// and shows the values the handlers set.
						this.BeginInvoke(new MethodInvoker(RefreshCurrentRow));
					}
					break;
				case NewRecordStatus.IsCopy:
					if (CopyRecord != null)
					{
						// The progress dialog covers only the CopyRecord call; the refresh is
						// again deferred.
						DialogProgress.ShowForm(ParentForm, WaitAction.Copying);
						CopyRecord(fCopyRecord, newObject);
						this.BeginInvoke(new MethodInvoker(RefreshCurrentRow));
						DialogProgress.CloseForm();
					}
					break;
				default:
					break;
			}
		}

		protected virtual int GetSequenceNumber(object selectedRowObject)
		{
			// Throws TechnicalException for any other object, null included.
			if (selectedRowObject is ISequenceNumber)
				return (selectedRowObject as ISequenceNumber).SequenceNumber;

			throw new TechnicalException("Object is not of type ISequenceNumber");
		}

		private void GridView_MouseDown(object sender, MouseEventArgs e)
		{
			GridView view = sender as GridView;
			if (view == null)
				return;

			fDownHitInfo = null;
			GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

			// A click outside the rows ends edit mode and closes the editor.
			if (!hitInfo.HitTest.GridHitTestIsInRow())
			{
				EditMode = false;
				GridView.CloseEditor();
				return;
			}

			// A click with any modifier key, such as Ctrl or Shift for multi-select, never arms a
			// drag.
			if (ModifierKeys != Keys.None)
				return;
			// accepts downhit for left mouse button only
			if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
				fDownHitInfo = hitInfo;
		}


		private void GridView_MouseMove(object sender, MouseEventArgs e)
		{
			GridView view = sender as GridView;
			if (view == null || e.Button != MouseButtons.Left || fDownHitInfo == null)
				return;
			// The drag starts only after the cursor leaves a rectangle the size of
			// SystemInformation.DragSize centred on the press point. With a 4x4 size and a press
			// at (100,50), the rectangle spans x 98 to 101, so (101,50) waits and (102,50) starts
			// the drag.
			Size dragSize = SystemInformation.DragSize;
			Rectangle dragRect = new Rectangle(
				new Point(fDownHitInfo.HitPoint.X - (dragSize.Width / 2), fDownHitInfo.HitPoint.Y - (dragSize.Height / 2)),
				dragSize);
			if (dragRect.Contains(new Point(e.X, e.Y)))
				return;

			// DoDragDrop returns only when the drag ends; the hit info is then cleared and the
			// event is marked handled.
			view.GridControl.DoDragDrop(GetDragData(view), DragDropEffects.All);
			fDownHitInfo = null;
			DXMouseEventArgs.GetMouseArgs(e).Handled = true;
		}

		private void GridControlBase_DragOver(object sender, DragEventArgs e)
		{
			// Files from outside are checked before anything else and never reach the record
			// logic.
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				e.Effect = CheckAcceptDocuments(files) ? DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move
					: DragDropEffects.None;
				return;
			}

			GridControl gridControl = sender as GridControl;
			if (gridControl == null)
				return;

			IFentavexBase target = null;
			Point cursorPosition = gridControl.PointToClient(new Point(e.X, e.Y));
			BaseView baseView = gridControl.GetViewAt(cursorPosition);
			if (baseView == null)
				return;

			// The hovered view gets focus, and a hovered row loses the old selection and is
			// focused as the drop target.
			gridControl.FocusedView = baseView;
			if (baseView is GridView gridView)
			{
				GridHitInfo hitInfo = gridView.CalcHitInfo(cursorPosition);
				if (hitInfo.InRow)
				{
					UnselectSelectedRows();
					target = gridView.GetRow(hitInfo.RowHandle) as IFentavexBase;
					gridView.FocusedRowHandle = hitInfo.RowHandle;
					if (hitInfo.Column != null)
						gridView.FocusedColumn = hitInfo.Column;
				}
			}

			fAutoScroll = GridHelper.GetAutoScrollStep(baseView as GridView, cursorPosition);
			// Near the top or bottom edge the scroll timer runs, and the method returns before
			// Effect is set.
			if (fAutoScroll == -1 || fAutoScroll == 1)
			{
				timerScrollingByDraging.Start();
				return;
			}
			timerScrollingByDraging.Stop();

			e.Effect = GetDragDropEffects(e, target);
		}

		private DragDropEffects GetDragDropEffects(DragEventArgs e, IFentavexBase target)
		{
			try
			{
				IDragObject dragObject = fDragDropHelper.GetDraggedData(e.Data);

				if (CheckAcceptDropRecords(dragObject, target, new Point(e.X, e.Y)))
				{
					// A drag from this same grid is a move; records from another source are
					// copied.
					if (dragObject != null && dragObject.Source == GridControl)
						return DragDropEffects.Move;

					return DragDropEffects.Copy;
				}
			}
			catch (Exception ex)
			{
				// Any exception is reported and the drop is refused.
				TmExceptionHandler.ManageException(ex);
			}
			return DragDropEffects.None;
		}

		private void GridControlBase_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				// BeginSort is paired with EndSort in the finally block, which also runs on the
				// early returns.
				GridView.BeginSort();
				if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
				{
					e.Effect = DragDropEffects.All;
					return;
				}

				GridControl gridControl = sender as GridControl;
				if (gridControl == null)
					return;

				Point cursorPosition = gridControl.PointToClient(new Point(e.X, e.Y));
				GridView targetView = gridControl.GetViewAt(cursorPosition) as GridView;
				if (targetView == null)
					return;

				gridControl.FocusedView = targetView;
				// Both the target object and its row handle come from the same hit test at the
				// drop point.
				IFentavexBase target = targetView.GetRow(targetView.CalcHitInfo(cursorPosition).RowHandle) as IFentavexBase;
				int movingToThisPositionRowHandle = targetView.CalcHitInfo(cursorPosition).RowHandle;
				// Applied before SetLink, so the drop handler sees the grid already in its default
				// order.
				SetDefaultSorting();
				IDragObject dragObject = fDragDropHelper.GetDraggedData(e.Data);
				// Null when no SetRecordLink handler is set, which leads to the fallback below.
				IList<ILinked> linkedItems = SetLink(dragObject, target as IFentavexBase)?.LinkedItems;
				if (linkedItems != null && linkedItems.Count > 0 && targetView.IsValidRowHandle(targetView.FindRow(linkedItems[0])))
				{
					SetActiveRow(linkedItems[0]);
				}
				else
				{
					// Otherwise focus goes to whatever object is at the dropped row handle after
					// sorting.
					SetActiveRow(GetObjectByRowHandle(movingToThisPositionRowHandle));
				}
				e.Effect = DragDropEffects.Move;
			}
			catch (Exception ex)
			{
				TmExceptionHandler.ManageException(ex);
			}
			finally
			{
				GridView.RefreshData();
				GridView.EndSort();
			}
		}

		private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			CustomColumnDisplayText?.Invoke(sender, e);
		}

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			// Without a SelectRecords handler the OK button does nothing.
			if (SelectRecords == null)
				return;

			SelectRecords(GridView, GetSelectedRecords());

			GridView.RefreshData();
		}

		private void SimpleButtonCancel_Click(object sender, EventArgs e)
		{
			// The Cancel button raises no event; it commits through BusinessServices.Data.
			BusinessServices.Data.CommitAll();
		}

		private void SimpleButtonImportExport_Click(object sender, EventArgs e)
		{
			ButtonImportExport_ItemClick(sender, e);
		}
		private void BarButtonItemImportExport_ItemClick(object sender, ItemClickEventArgs e)
		{
			ButtonImportExport_ItemClick(sender, e);
		}
		private void ButtonImportExport_ItemClick(object sender, EventArgs e)
		{
			// The button and the bar item both come here and both read the button's Tag.
			object importExportOption = simpleButtonImportExport.Tag;
			if (!(importExportOption is ImportExportOption option))
				return;

			// Export writes an Excel file; ImportExport only raises OnImport; None does nothing.
			switch (option)
			{
				case ImportExportOption.Export:
					GridView.ExportToExcel(GetExportFileName());
					break;
				case ImportExportOption.ImportExport:
					OnImport?.Invoke(sender, e);
					break;
			}
		}

		protected void barButtonItemFindReferences_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The second argument is always true here.
			OnFindReferences?.Invoke(this, new FindAllReferencesEventArgs(this.GetFocusedRecord<IFentavexBase>(), true));
		}

		private void BaseGridUC_Load(object sender, EventArgs e)
		{
			// Shrinks both button panels to their root's minimum size, so each takes only the room
			// its buttons need.
			layoutControlButtonsSelect.Size = layoutControlButtonsSelect.Root.MinSize;
			layoutControlButtonsMaintenance.Size = layoutControlButtonsMaintenance.Root.MinSize;
			RestoreLayoutSettingsWhenFirstShown();
		}

		private void GridView_DataSourceChanged(object sender, EventArgs e)
		{
			// Data can arrive after Load, so every change of the data source retries until the
			// first-shown setup has run, then unsubscribes.
			if (RestoreLayoutSettingsWhenFirstShown())
			{
				// Remove event handler but only when layout settings are restored
				GridView.DataSourceChanged -= GridView_DataSourceChanged;
			}
		}

		private void PopupNewItem(object sender, ItemClickEventArgs e)
		{
			SimpleButtonAdd_Click(sender, e);
		}
		private void PopUpDeleteItem(object sender, ItemClickEventArgs e)
		{
			SimpleButtonDelete_Click(sender, e);
		}
		private void PopUpMenuCopyItem(object sender, ItemClickEventArgs e)
		{
			Copy();
		}

		private void PopupMenuBaseGrid_BeforePopup(object sender, CancelEventArgs e)
		{
			// Visibility is worked out again on each popup, because handlers can be attached after
			// construction.
			SetPopupMenuItemsVisibility();
			SetSelectDeselectVisibility();
			SetFindReferencesAppearance();
		}

		private void GridView_ShownEditor(object sender, EventArgs e)
		{
			GridView view = (GridView)sender;
			bool cellIsReadOnly;

			// The auto-filter row is always editable and fires value changes in Buffered mode.
			if (view.FocusedRowHandle == GridControl.AutoFilterRowHandle)
			{
				cellIsReadOnly = false;
				view.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			}
			else
			{
				BeforeShowingGridEditorEventArgs e1 = new BeforeShowingGridEditorEventArgs(view.FocusedColumn, view.FocusedRowHandle);
				BeforeShowingGridEditor?.Invoke(sender, e1);
				// Without a handled BeforeShowingGridEditor, the column's own ReadOnly option
				// applies.
				cellIsReadOnly = e1.Handled ? e1.ReadOnly : view.FocusedColumn.OptionsColumn.ReadOnly;
			}
			view.ActiveEditor.ReadOnly = cellIsReadOnly;

			// The column's repository item is shared by its cells, so this read-only value stays
			// on it until the next editor is shown.
			if (view.FocusedColumn.ColumnEdit != null)
				view.FocusedColumn.ColumnEdit.ReadOnly = cellIsReadOnly;

			if (!view.ActiveEditor.ReadOnly)
			{
				// Only writable editors get the edit-mode color.
				view.ActiveEditor.BackColor = Common.UI.GuiSupport.Appearance.ItemEditModeColor;
			}

			if (view.IsNewItemRow(view.FocusedRowHandle))
			{
				// Make sure the editors of columns with defaults are displayed
				view.ActiveEditor.IsModified = true;
			}

			// note: don't call EditMode = true here. This event is also raised when the user switches between 
			// rows in multi-edit mode.
			if (OnMainShownEditor != null && !view.IsFilterRow(view.FocusedRowHandle))
			{
				OnMainShownEditor(sender, e);
			}

		}

		private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			// The auto-filter row gets its own color, and RowCellSetStyleEvent is not raised for
			// it.
			if (e.RowHandle == GridControl.AutoFilterRowHandle)
			{
				e.Appearance.BackColor = Common.UI.GuiSupport.Appearance.AutoFilterRowColor;
			}
			else if (GridView.GetRow(e.RowHandle) != null)
			{
				RowCellSetStyleEvent?.Invoke(sender, e);
				// Selected rows get the SelectedRow back color after the handler runs, and only
				// while focused-row appearance is on.
				if (GridView.IsRowSelected(e.RowHandle) && GridView.OptionsSelection.EnableAppearanceFocusedRow)
				{
					e.Appearance.BackColor = GridView.Appearance.SelectedRow.BackColor;
				}
			}
		}

		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			GridHitInfo hitInfo = null;
			GridView view = sender as GridView;
			if (view != null)
				hitInfo = view.CalcHitInfo(PointToClient(Control.MousePosition));

			// Double-clicks on column headers, column buttons or master-detail buttons are
			// ignored.
			if (hitInfo == null || hitInfo.HitTest == GridHitTest.ColumnButton ||
			    hitInfo.HitTest == GridHitTest.Column || hitInfo.HitTest == GridHitTest.MasterDetailsButton)
				return;

			bool handled = false;
			// A DoubleClickRecord handler takes precedence; without one, the double-click enters
			// edit mode when it is off.
			if (DoubleClickRecord != null)
			{
				DoubleClickRecord(sender, new DoubleClickRecordEventArgs(GridView.GetRow(GridView.FocusedRowHandle)));
				handled = true;
			}
			else if (EditMode == false)
			{
				SetEditMode();
				handled = true;
			}

			if (handled)
			{
				DXMouseEventArgs mouseEventArgs = e as DXMouseEventArgs;
				if (mouseEventArgs != null)
					mouseEventArgs.Handled = true;
			}
		}

		private void GridControlBase_Leave(object sender, EventArgs e)
		{
			// Leaving the grid turns edit mode off.
			EditMode = false;
		}
		private void MenuColumnClearSorting_Click(object sender, EventArgs e)
		{
			GridView gridView = this.gridControlBase.FocusedView as GridView;
			if (gridView != null)
			{
				// After a clear-sorting click, the default order is applied only when no column is
				// left sorted.
				if (gridView.Columns.All(c => c.SortIndex < 0))
				{
					SetDefaultGridViewOrder();
				}
			}
		}
		private void MenuColumnDefaultSorting_Click(object sender, EventArgs e)
		{
			SetDefaultGridViewOrder();
		}

		private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// The control takes focus first so the grid's key and edit handling applies to the
			// menu's actions.
			Focus();
			if (e.MenuType == GridMenuType.Column)
			{
				// Column header menus get the sorting items, plus fixed left and right items for
				// the band or column under the cursor.
				CreateSortingEvents(e);

				BandedGridView bandedGridView = sender as BandedGridView;
				if (bandedGridView != null)
				{
					BandedGridHitInfo hitInfo = bandedGridView.CalcHitInfo(e.Point);
					if (hitInfo?.Band != null)
						GridHelper.AddFixedLeftRightPopupMenuItems(e.Menu as GridViewBandMenu, hitInfo.Band);
				}
				else if (sender is GridView)
				{
					GridHelper.AddFixedLeftRightPopupMenuItems(e.Menu as GridViewColumnMenu);
				}
			}
			else if (e.MenuType != GridMenuType.Column && e.MenuType != GridMenuType.Footer && e.MenuType != GridMenuType.GroupPanel)
			{
				// Row and other area menus show the control's own popup instead, except while the
				// new row is selected; footer and group panel menus are left alone.
				PopupMenu myContextPopup = GetContextPopupMenu();

				if (myContextPopup != null && !IsNewRow())
					myContextPopup.ShowPopup(MousePosition);
			}
		}
		private void timerScrollingByDragging_Tick(object sender, EventArgs e)
		{
			// Every 75 ms, as set by the designer, one scroll step is posted while the control is
			// enabled.
			if (Enabled)
				BeginInvoke(new MethodInvoker(DoScrollView));
		}

		private void GridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
		{
			// GridHelper.CanRemoveColumn decides whether a column may be dropped where it is being
			// dragged.
			e.DropInfo.Valid = GridHelper.CanRemoveColumn(sender, e);
		}

		private void GridView_ColumnFilterChanged(object sender, EventArgs e)
		{
			// Filtering can change the focused row, so FocusedRowChanged is raised again.
			DoFocusedNodeChanged(GridView, GridView.FocusedRowHandle);
		}

		#endregion

		#region Methods Public
		/// <summary>
		/// Scans data row handles 0 to DataRowCount - 1 using Equals; only IFentavexBase and
		/// IDtoDataSource objects can match. int.MinValue means the object is null or was not
		/// found.
		/// </summary>
		public int GetRowHandle(object rowObject)
		{
			if(rowObject == null)
				return int.MinValue;

			for (int i = 0; i < GridView.DataRowCount; i++)
			{
				// The type check sits inside the loop: objects of any other type make it walk
				// every row without a match. Example: an IFentavexBase at handle 2 of 3 rows
				// returns 2.
				if (rowObject is IFentavexBase || rowObject is Fentavex.TypicalManager.Interface.PresentationLayer.IDtoDataSource)
				{
					if (GetObjectByRowHandle(i).Equals(rowObject))
					{
						return i;
					}
				}
			}

			return int.MinValue;
		}
		#endregion

		#region Methods Protected
		protected override bool DoSaveModifications()
		{
			// The open editor is closed so its value reaches the row, then the row is committed,
			// which raises ValidateRow and possibly AutoSave; the whole view is validated last.
			GridView.CloseEditor();
			EditMode = false;
			GridView.UpdateCurrentRow();
			DialogProgress.CloseForm();
			return ValidateView(GridView);
		}
		#endregion
		#region Methods Private
		private void SetMainView(GridMode gridMode)
		{
			switch (gridMode)
			{
				case GridMode.GridView:
					GridControl.MainView = gridViewBase;
					break;
				case GridMode.BandedView:
					GridControl.MainView = bandedGridView;
					break;
				// LookUpView and any other value fall back to gridViewBase.
				default:
					GridControl.MainView = gridViewBase;
					break;
			}

			// The grid and banded views both derive from GridView, so this cast gives the chosen
			// view.
			GridView = GridControl.MainView as GridView;
		}

		private void SetNewRowDisplay(bool displayNewRow)
		{
			SetNewRowDisplay(displayNewRow, GridView);
		}

		private bool CanProcessGridKey(KeyEventArgs e)
		{
			// Keys are ignored when there is no view and on a focused group row, except for the
			// RButton key code.
			return GridView != null && (!GridView.IsGroupRow(GridView.FocusedRowHandle) || e.KeyCode == Keys.RButton);
		}

		private void SetFirstEditableColumn(GridView gridView)
		{
			gridView.FocusedColumn = GetFirstEditableColumn(gridView);
		}

		private void DoFocusedNodeChanged(GridView gridView, int rowHandle)
		{
			// Handlers get null when the handle has no row or the row is not IFentavexBase.
			FocusedRowChanged?.Invoke(gridView, gridView.GetRow(rowHandle) as IFentavexBase);
		}

		private void UnselectSelectedRows()
		{
			// GetSelectedRows returns an array, so unselecting rows inside the loop does not
			// disturb it.
			foreach (int rowHandle in GridView.GetSelectedRows())
				GridView.UnselectRow(rowHandle);
		}

		private object GetObjectByRowHandle(int rowHandle)
		{
			return GridView.GetRow(rowHandle);
		}
		protected virtual bool AllowEditOnDoubleClick
		{
			// ShowingEditor checks this for every editor, so an override that returns false blocks
			// all editing.
			get { return true; }
		}

		private void Add()
		{
			if (OnBeforeAddNewRow != null)
			{
				CancelEventArgs ce = new CancelEventArgs(false);
				OnBeforeAddNewRow(this, ce);
				if (ce.Cancel)
					return;
			}
			// Recorded before any handler runs; AddNewRow later stores it as fTargetRowHandle for
			// the sequence number.
			CurrentRowHandle = GridView.FocusedRowHandle;

			if (AddNewUnknownTypeRecord != null)
			{
				AddNewUnknownTypeRecord(this, EventArgs.Empty);
				return;
			}

			// On success the new row is focused and edit mode starts.
			if (AddNewRow(NewRecordStatus.IsNew, null))
			{
				SetFocusNewRow(true);
			}
		}

		private void DeleteRows()
		{
			DoDeleteEventArgs deleteEvent = null;
			bool confirmationMessage = true;

			//At least one record must be selected.
			List<IFentavexBase> records = GetSelectedRecords();

			// GetSelectedRecords is documented to return an empty list when nothing is selected,
			// and the count check below stops that case.
			if (records == null)
				return;

			// OnAllowDelete may veto the delete and, through its out parameter, turn off the
			// confirmation dialog.
			if (OnAllowDelete != null && !OnAllowDelete.Invoke(records, out confirmationMessage))
				return;

			GridView focusedView = this.gridControlBase.FocusedView as GridView;
			if (focusedView == null)
				return;

			try
			{
				// Throws FunctionalException on the first record that may not be removed; the
				// catch below reports it and nothing is deleted.
				ValidateRemove(records, focusedView.SourceRow);

				int selectedRows = records.Count;
				if (selectedRows <= 0)
					return;

				// Example: 3 selected records give the multiple-items message with 3; cancelling
				// the dialog deletes nothing.
				if (confirmationMessage && FormDialog.ShowWarningCancelableDialog(GetDeleteMessage(selectedRows)) != DialogResult.OK)
					return;

				if (BeforeDelete != null && !BeforeDelete(records, focusedView.SourceRow))
					return;

				DialogProgress.ShowForm(ParentForm, WaitAction.Delete);
				// FocusedRowChanged is detached while rows are removed inside a data update, so
				// removals do not raise it row by row; the finally block attaches it again.
				focusedView.FocusedRowChanged -= GridView_FocusedRowChanged;
				focusedView.BeginDataUpdate();
				try
				{
					if (DeleteRecord != null)
					{
						deleteEvent = new DoDeleteEventArgs(records, true, focusedView.SourceRow);
						DeleteRecord(this, deleteEvent);
					}

					// The default loop runs when no DeleteRecord handler exists or the handler
					// keeps StandardDeleteAction. Cast throws for a record that is not IRemovable,
					// and the catch reports it.
					if (deleteEvent == null || deleteEvent.StandardDeleteAction)
					{
						// Selected records without expanded ones
						foreach (var deletableRow in records.Cast<IRemovable>())
						{
							deletableRow.Remove();
						}
					}
				}
				finally
				{
					focusedView.EndDataUpdate();
					focusedView.FocusedRowChanged += GridView_FocusedRowChanged;
				}
				Save();
				focusedView.SelectRow(focusedView.FocusedRowHandle);
				// After saving, the row that now has focus is selected and FocusedRowChanged is
				// raised once.
				DoFocusedNodeChanged(focusedView, focusedView.FocusedRowHandle);
			}
			catch (Exception ex)
			{
				TmExceptionHandler.ManageException(ex);
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		private string GetDeleteMessage(int selectedRowsCount)
		{
			// Returns an empty string for 0 or a negative count.
			if (selectedRowsCount == 1)
				return Message.GetResourceString("Delete_1_Item");
			if (selectedRowsCount > 1)
				return Message.GetResourceString("Delete_Multiple_Items", new object[] { Message.GetResourceString("Caption_Delete"), selectedRowsCount});

			return string.Empty;
		}

		private void ValidateRemove(List<IFentavexBase> selectedObjects, object sourceRow)
		{
			DoValidateEventArgs e = null;

			// Shows its own validation progress dialog, which the finally block closes even when a
			// check throws.
			DialogProgress.ShowForm(ParentForm, WaitAction.Validate);
			try
			{
				if (ValidateRecord != null)
				{
					e = new DoValidateEventArgs(selectedObjects, true, sourceRow);
					ValidateRecord(this, e);
				}

				// A handler that sets StandardValidateAction to false takes over and skips the
				// per-record checks.
				if (e != null && e.StandardValidateAction == false)
					return;

				foreach (IFentavexBase selectedRow in selectedObjects)
				{
					if (selectedRow is IRemovable checkRow)
					{
						string validateResult = checkRow.ValidateRemove();
						// Any non-empty text from ValidateRemove aborts the whole delete with that
						// message.
						if (validateResult.IsNotEmpty())
							throw new FunctionalException(validateResult);
					}
					else
						throw new FunctionalException(Message.GetResourceString("Error_DeleteRowNotAllowed", selectedRow.TypeDisp));
				}
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		private void Copy()
		{
			// The progress dialog opens first, and the finally block closes it on every return.
			DialogProgress.ShowForm(ParentForm, WaitAction.Copying);
			try
			{
				if (OnBeforeCopiedRow != null && !OnBeforeCopiedRow())
					return;

				// Only the focused record is copied, however many rows are selected.
				IFentavexBase copyableRow = GetFocusedRecord<IFentavexBase>();
				if (copyableRow == null)
					return;

				if (OnAllowCopy != null && !OnAllowCopy(copyableRow))
					return;

				if (CopyBaseTypeRecord != null)
				{
					// The dialog closes before CopyBaseTypeRecord runs, so the handler can show
					// its own windows.
					DialogProgress.CloseForm();
					CopyBaseTypeRecord(copyableRow);
					return;
				}

				// When CopyManual is set, AddNewRow adds no grid row but still returns true, so
				// focus and edit mode are set on the current row.
				if (AddNewRow(NewRecordStatus.IsCopy, copyableRow))
				{
					SetFocusNewRow(true);
				}
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}
		private bool IsNewRow()
		{
			// Looks only at the first selected row handle.
			var selectedRowHandles = GridView.GetSelectedRows();
			return selectedRowHandles.Length > 0 && GridView.IsNewItemRow(selectedRowHandles[0]);
		}

		private void Import()
		{
			OnImport?.Invoke(this, EventArgs.Empty);
		}
		private void Import(object sender, EventArgs e)
		{
			OnImport?.Invoke(sender, e);
		}

		private void SetFocusNewRow(bool editMode)
		{
			// The grid takes focus before EditMode is set, and the focused row is selected with
			// its first editable column.
			gridControlBase.Focus();
			EditMode = editMode;
			CurrentRowHandle = GridView.FocusedRowHandle;
			SetSelectionCurrentRow(GridView);
			if (editMode)
				SetEditMode();
		}

		private void SetSelectionCurrentRow(GridView focusedView)
		{
			focusedView.SelectRow(focusedView.FocusedRowHandle);
			focusedView.FocusedColumn = GetFirstEditableColumn(focusedView);
		}

		private GridColumn GetFirstEditableColumn(GridView gridView)
		{
			// Use the first visible column that is not readonly, otherwise the first visible column
			foreach (GridColumn column in gridView.VisibleColumns)
			{
				if (!column.OptionsColumn.ReadOnly)
					return column;
			}

			return gridView.VisibleColumns[0];
		}

		private bool AddNewRow(NewRecordStatus recordStatus, IFentavexBase copyFentavexBase)
		{
			try
			{
				// The default sorting is applied before the target row handle is recorded, so the
				// handle belongs to the sorted order.
				SetDefaultSorting();
				// Both fields must be set before GridView.AddNewRow, because the grid raises
				// InitNewRow from inside that call.
				fNewRecordStatus = recordStatus;
				fTargetRowHandle = CurrentRowHandle;

				// if there is a handler then it determines all new message logic
				fCopyRecord = copyFentavexBase;
				if (recordStatus == NewRecordStatus.IsCopy && CopyManual != null)
				{
					// show error message instead of splash
					DialogProgress.CloseForm();
					// CopyManual replaces the grid row entirely; fCopyRecord still holds the
					// source.
					CopyManual(fCopyRecord);
				}
				else
				{
					// no handler: A new object is always created, so set viewmode to editmove.
					SetNewRowDisplay(true);
					GridView.AddNewRow();
				}
				return true;
			}
			catch (Exception ex)
			{
				// On failure, Escape is simulated to drop the half-added row, the exception is
				// reported and false is returned.
				UndoRecord();
				TmExceptionHandler.ManageException(ex);
				return false;
			}
		}

		private void SetButtonsVisibility()
		{
			// Example: in PopUp mode the flags are set to true but both panels stay hidden, so
			// adding, copying and deleting are reached only through the context menu and keys.
			layoutControlButtonsSelect.Visible = fViewMode == GuiView.SmallSelect;
			layoutControlButtonsMaintenance.Visible = fViewMode == GuiView.Full || fViewMode == GuiView.SingleEdit;

			switch (fViewMode)
			{
				case GuiView.Full:
				case GuiView.PopUp:
					// The fields are written directly, which keeps the designer's layout item
					// visibility instead of calling SetNewButton and the other setters.
					fShowDeletingButton = true;
					fShowCopyButton = true;
					fShowNewButton = true;
					// Also sets the import and export button's Tag, visibility and caption.
					ShowExportExcelButton = true;
					break;
				case GuiView.SingleEdit:
				case GuiView.SubGrid:
				case GuiView.SelectPopUp:
					fShowDeletingButton = false;
					fShowCopyButton = false;
					fShowNewButton = false;
					ShowExportExcelButton = false;
					layoutControlItemCopy.Visibility = LayoutVisibility.Never;
					layoutControlItemNew.Visibility = LayoutVisibility.Never;
					layoutControlItemDelete.Visibility = LayoutVisibility.Never;
					layoutControlItemExport.Visibility = LayoutVisibility.Never;
					barButtonItemDelete.Visibility = BarItemVisibility.Never;
					barButtonItemNew.Visibility = BarItemVisibility.Never;
					barButtonItemCopy.Visibility = BarItemVisibility.Never;
					barButtonItemFindReferences.Visibility = BarItemVisibility.Never;
					barButtonItemImportExport.Visibility = BarItemVisibility.Never;
					barButtonItemSelect.Visibility = BarItemVisibility.Never;
					barButtonItemDeselect.Visibility = BarItemVisibility.Never;
					break;
				default:
					ShowExportExcelButton = true;
					break;
			}

			layoutControlButtonsMaintenance.AutoSize = true;
			layoutControlButtonsMaintenance.AutoScroll = false;
			layoutControlButtonsSelect.AutoSize = true;
			layoutControlButtonsSelect.AutoScroll = false;
		}

		private void InitGridViewSettings()
		{
			SetEvents();
			SetDragDrop();

			// These settings apply only to the main view; gridViewBase is changed directly even
			// when the banded view is the main view.
			GridView.OptionsView.ShowDetailButtons = true;
			GridView.OptionsFind.AllowFindPanel = true;
			GridView.OptionsDetail.EnableMasterViewMode = false;
			gridViewBase.OptionsView.RowAutoHeight = false;
			GridView.GridControl.ForceInitialize(); //Ensure handle is created, see SetColumnFilter in BaseGridFilterDialogUC
			// Load runs the first-shown layout setup.
			Load += BaseGridUC_Load;
		}

		private void SetEvents()
		{
			// Every handler is attached to the main view only, so the card, layout and other views
			// raise none of them.
			GridView.CustomColumnDisplayText += GridView_CustomColumnDisplayText;
			GridView.DoubleClick += GridView_DoubleClick;
			GridView.InvalidRowException += HandleInvalidRowException;
			GridView.ValidateRow += GridView_ValidateRowAndAutoSave;
			GridView.RowCellStyle += GridView_RowCellStyle;
			GridView.PopupMenuShowing += GridView_PopupMenuShowing;
			GridView.InitNewRow += GridView_InitNewRow;
			GridView.DragObjectOver += GridView_DragObjectOver;
			GridView.ShowingEditor += GridView_ShowingEditor;
			GridView.ShownEditor += GridView_ShownEditor;
			GridView.ColumnFilterChanged += GridView_ColumnFilterChanged;
			GridView.FocusedRowChanged += GridView_FocusedRowChanged;
			GridView.CellValueChanged += GridView_CellValueChanged;
			GridView.RowUpdated += GridView_RowUpdated;
			GridView.DataSourceChanged += GridView_DataSourceChanged;
			GridView.BeforeLeaveRow += GridView_BeforeLeaveRow;

		}
		//Adds the event that with save if a row is in edit mode while No focus is applied.
		private void GridView_BeforeLeaveRow(object sender, RowAllowEventArgs e)
		{
			if (!(sender is GridView gridView))
			{
				return;
			}
			// Only rows whose FentavexBase reports IsNew are validated on leaving.
			if (!(gridView.GetRow(e.RowHandle) is FentavexBase fentavexBase) || !fentavexBase.IsNew)
			{
				return;
			}
			// Rows leaving focus go through the same ValidateView as ValidateRow, here with true
			// as the third argument.
			ValidateRowEventArgs validateRowEventArgs = new ValidateRowEventArgs(e.RowHandle, fentavexBase);
			ValidateView(gridView, validateRowEventArgs, true);
		}

		private void SetDragDrop()
		{
			switch (fDragDropMode)
			{
				case DragDropMode.Drag:
					GridView.MouseMove += GridView_MouseMove;
					// A drag-only grid can start drags but accepts no drops.
					gridControlBase.AllowDrop = false;
					break;
				case DragDropMode.Drop:
					gridControlBase.DragDrop += GridControlBase_DragDrop;
					gridControlBase.DragOver += GridControlBase_DragOver;
					gridControlBase.AllowDrop = true;
					break;
				case DragDropMode.DragDrop:
					GridView.MouseMove += GridView_MouseMove;
					gridControlBase.DragDrop += GridControlBase_DragDrop;
					gridControlBase.DragOver += GridControlBase_DragOver;
					gridControlBase.AllowDrop = true;
					break;
			}
			// MouseDown is attached in every mode; besides arming drags, it ends edit mode on
			// clicks outside the rows.
			GridView.MouseDown += GridView_MouseDown;
		}

		private void SetPopupMenuItemsVisibility()
		{
			SetVisibility(barButtonItemDelete, fShowDeletingButton);
			SetVisibility(barButtonItemCopy, fShowCopyButton);
			SetVisibility(barButtonItemNew, fShowNewButton);
			// The Find references item is shown only while an OnFindReferences handler exists.
			SetVisibility(barButtonItemFindReferences, OnFindReferences != null);
		}

		private void SetDefaultSorting()
		{
			// Does nothing unless the grid accepts drops.
			if (fDragDropMode != DragDropMode.DragDrop && fDragDropMode != DragDropMode.Drop)
			{
				return;
			}

			Dictionary<string, ColumnSortOrder> sorting;
			if (OnGetDefaultSorting != null)
			{
				var eventArgs = new SortingEventArgs(GridControl.DataSource);
				OnGetDefaultSorting(this, eventArgs);
				// A handler that changed the collection gets it installed as the data source with
				// sorting cleared, and its column sort orders are not used.
				if (eventArgs.CollectionChanged)
				{
					GridView.ClearSorting();
					GridControl.DataSource = eventArgs.Collection;
					return;
				}
				sorting = eventArgs.ColumnSortings;
			}
			else if (GridView.IsSortingPossibleBySequence())
			{
				// Without a handler, a grid that can sort by sequence number uses the GridHelper
				// sequence sorting.
				sorting = GridHelper.GetSequenceNumberSortingCollection();
			}
			else
			{
				return;
			}

			ColumnSort(sorting);
		}

		private void ColumnSort(Dictionary<string, ColumnSortOrder> columnSortOrders)
		{
			// The whole dictionary is applied once as soon as any requested field is not already
			// sorted. Example: {SequenceNumber} while the grid is sorted only by Name applies it,
			// but a grid already sorted by every requested field is left unchanged, whatever the
			// directions.
			foreach (KeyValuePair<string, ColumnSortOrder> columnSortOrder in columnSortOrders)
			{
				bool alreadySorted = false;
				for (int x = 0; x < GridView.SortedColumns.Count; x++)
				{
					if (columnSortOrder.Key.Equals(GridView.SortedColumns[x].FieldName))
					{
						alreadySorted = true;
						break;
					}
				}
				if (!alreadySorted)
				{
					GridView.SetGridViewSortOrder(columnSortOrders);
					return;
				}
			}
		}

		private DragObject GetDragData(GridView view)
		{
			int[] rows = view.GetSelectedRows();
			if (rows == null)
				return null;

			List<IFentavexBase> selection = new List<IFentavexBase>(rows.Length);
			// Rows that are not IFentavexBase become null entries.
			selection.AddRange(rows.Select(rowHandle => view.GetRow(rowHandle) as IFentavexBase));

			// Distinct removes duplicates, so several null entries collapse into one.
			selection = selection.Distinct().ToList();

			return new DragObject(GridControl, selection);
		}

		protected override List<LayoutSetting> GetControlLayoutSettingsToSave()
		{
			// Returns null rather than an empty list when there is no grid or no views.
			if (gridControlBase == null || gridControlBase.Views.IsNullOrEmpty())
				return null;

			using (MemoryStream stream = new MemoryStream())
			{
				List<LayoutSetting> settings = new List<LayoutSetting>(gridControlBase.Views.Count);
				// Saves every view, card, layout and banded included, each under its own view
				// name.
				foreach (BaseView gridView in gridControlBase.Views)
				{
					// Emptied for each view, so each setting holds that view's layout alone.
					stream.SetLength(0);
					gridView.SaveLayoutToStream(stream);
					LayoutSetting setting = new LayoutSetting(UserSettingFormName, Name, gridView.Name, stream.ToArray());
					settings.Add(setting);
				}
				return settings;
			}
		}

		protected override bool RestoreLayoutSettings(LayoutSetting setting)
		{
			foreach (BaseView gridView in gridControlBase.Views)
			{
				// A setting applies only to the view whose Name equals its SettingName and only
				// when it holds a layout.
				if (setting.SettingName == gridView.Name && setting.HasSetting)
				{
					using (var stream = new MemoryStream(setting.Layout))
					{
						GridViewStoreLayoutHelper.RestoreLayoutFromStream(gridView, stream);
					}

					// The flag is never reset, so later calls return true even when nothing
					// matched.
					fLayoutSettingsRestored = true;

					// Set first visible row to first row; if not then the last row is the first row and user 
					// will be confused because no data is shown
					gridView.SetGridFirstRow();
				}

				// Make sure the current AutoFilterCondition stored in the layout is used to create the AutoFilterRow 
				// content. GuessAutoFilterRowValuesFromFilter calls RaiseColumnFilterChanged which activates event 
				// handler GridView_ColumnFilterChanged which only does something when layout is already restored. 
				// That is why ColumnFilterChanged is disabled while GuessAutoFilterRowValuesFromFilter is executed
				// Additional note: is also important to use this constructions after the event AfterLayoutRestored 
				// has been executed
				if (gridView is GridView view)
				{
					// GuessAutoFilterRowValuesFromFilter runs for every GridView, matched or not,
					// and ActiveFilterEnabled is restored afterwards.
					bool ActiveFilterEnabled = view.ActiveFilterEnabled;
					view.GuessAutoFilterRowValuesFromFilter();
					view.ActiveFilterEnabled = ActiveFilterEnabled;
				}
			}

			return fLayoutSettingsRestored;
		}

		private bool RestoreLayoutSettingsWhenFirstShown()
		{
			// Waits until a data source is set and the control has loaded; until then it returns
			// false.
			if (fLayoutSettingsRestored || GridView.DataSource == null || !IsLoaded)
				return fLayoutSettingsRestored;

			// Without saved settings, columns are best-fitted instead; the flag is set either way.
			if (!HasSetLayoutSettings)
			{
				// Loop over all DevExpress.XtraGrid.Views.Grid.GridView only. BestFitColumns should not be called on BandedGridView
				foreach (GridView gridView in gridControlBase.Views.OfType<GridView>())
				{
					gridView.BestFitColumns();
				}
			}
			fLayoutSettingsRestored = true;

			return fLayoutSettingsRestored;
		}

		private SetLinkEventArgs SetLink(IDragObject dragObject, IFentavexBase target)
		{
			// Returns null when no SetRecordLink handler is set.
			if (SetRecordLink == null)
				return null;

			SetLinkEventArgs eventArgs = new SetLinkEventArgs(dragObject, target);
			SetRecordLink(gridControlBase, eventArgs);

			return eventArgs;
		}

		private bool CheckAcceptDocuments(string[] files)
		{
			// Files are refused when no AcceptOuterDocuments handler is set.
			return AcceptOuterDocuments != null && AcceptOuterDocuments(files);
		}

		private bool CheckAcceptDropRecords(IDragObject dragObject, IFentavexBase target, Point cursorPosition)
		{
			// Records are refused when no AcceptRecords handler is set.
			if (AcceptRecords == null)
				return false;

			AcceptObjectsEventArgs eventArgs = new AcceptObjectsEventArgs(dragObject, target);
			var isOk = AcceptRecords(gridControlBase, eventArgs);
			if (!isOk && eventArgs.ErrorMessages.IsNotEmpty())
			{
				// The hint is shown at the drag point only when the drop is refused and there are
				// messages; in every other case any hint is hidden.
				toolTipControllerGrid.ShowHint(eventArgs.ErrorMessages, cursorPosition);
				return isOk;
			}
			toolTipControllerGrid.HideHint();

			return isOk;
		}

		private void SetDefaultGridViewOrder()
		{
			if (OnGetDefaultSorting == null)
			{
				// Without a handler, the GridView extension works out the order using
				// GridController.
				GridView.SetDefaultGridViewOrder(GridController);
				return;
			}

			var eventArgs = new SortingEventArgs(GridControl.DataSource);
			OnGetDefaultSorting(this, eventArgs);
			// Unlike SetDefaultSorting, this ignores the drag and drop mode and does not first
			// check whether the columns are already sorted.
			if (eventArgs.CollectionChanged)
			{
				GridView.SortInfo.ClearSorting();
				GridControl.DataSource = eventArgs.Collection;
			}
			else
			{
				GridView.SetGridViewSortOrder(eventArgs.ColumnSortings);
			}
		}

		private void UndoRecord()
		{
			// Undoing runs the Escape path of the key handler, including its removal of the new
			// object and its CancelAll.
			GridControlBase_ProcessGridKey(null, new KeyEventArgs(Keys.Escape));
		}

		/// <summary>
		/// Virtual, so subclasses may change how the New button and menu item are shown.
		/// </summary>
		protected virtual void SetNewButton(bool showNewButton)
		{
			SetVisibility(layoutControlItemNew, showNewButton);
			SetVisibility(barButtonItemNew, showNewButton);
		}

		protected virtual void SetCopyButton(bool showCopyButton)
		{
			SetVisibility(layoutControlItemCopy, showCopyButton);
			SetVisibility(barButtonItemCopy, showCopyButton);
		}

		private void SetDeleteButton(bool showDeleteButton)
		{
			SetVisibility(layoutControlItemDelete, showDeleteButton);
			SetVisibility(barButtonItemDelete, showDeleteButton);
		}

		private void SetExportExcelButtonVisibilityAndCaption()
		{
			ImportExportOption importExportOption = (ImportExportOption)simpleButtonImportExport.Tag;
			// None hides both the button and the menu item and leaves their text unchanged.
			bool visible = importExportOption != ImportExportOption.None;
			SetVisibility(layoutControlItemExport, visible);
			SetVisibility(barButtonItemImportExport, visible);
			if (importExportOption == ImportExportOption.Export)
			{
				simpleButtonImportExport.Text = Message.GetResourceString("Button_Export");
				(barButtonItemImportExport).Caption = Message.GetResourceString("Button_Export");
			}
			else if (importExportOption == ImportExportOption.ImportExport)
			{
				simpleButtonImportExport.Text = Message.GetResourceString("Button_ImportExport");
				(barButtonItemImportExport).Caption = Message.GetResourceString("Button_ImportExport");
			}
		}

		private void SetMultiSelectMode(bool multiSelectMode)
		{
			GridView.OptionsSelection.MultiSelect = multiSelectMode;
		}

		private void CreateSortingEvents(PopupMenuShowingEventArgs e)
		{
			// The hit test always uses gridViewBase.
			GridHitInfo hitInfo = gridViewBase.CalcHitInfo(e.Point);

			DXMenuItem itemClear = GetItemByStringId(e.Menu, GridStringId.MenuColumnClearSorting);
			// The grid's own clear-sorting action still runs; this handler then applies the
			// default order when no column is left sorted.
			if (itemClear != null)
				itemClear.Click += MenuColumnClearSorting_Click;

			DXMenuItem itemUndo = GetItemByStringId(e.Menu, GridStringId.MenuColumnUndo);
			if (itemUndo != null)
				e.Menu.Items.Remove(itemUndo);

			DXMenuItem itemDefaultSort = new DXMenuItem(Message.GetResourceString("DefaultSorting_Caption"), MenuColumnDefaultSorting_Click);
			// Over a column, the default-sort item goes at index 3 after the clear item, or at
			// index 2 when no clear item exists.
			if (hitInfo.Column != null)
				e.Menu.Items.Insert(itemClear != null ? 3 : 2, itemDefaultSort);

			if (hitInfo.Column != null)
				return;

			// Elsewhere in the header, the item moves to the top and the sort-by-column item
			// starts a new group.
			e.Menu.Items.Remove(itemDefaultSort);
			e.Menu.Items.Insert(0, itemDefaultSort);
			DXMenuItem itemColumnSort = GetItemByStringId(e.Menu, GridStringId.MenuColumnSortByColumn);
			if (itemColumnSort != null)
				itemColumnSort.BeginGroup = true;
		}

		private DXMenuItem GetItemByStringId(GridViewMenu menu, GridStringId id)
		{
			foreach (DXMenuItem item in menu.Items)
			{
				// Items are found by matching their caption to the active localizer's text, so a
				// renamed caption is not found.
				if (item.Caption == GridLocalizer.Active.GetLocalizedString(id))
					return item;
			}
			return null;
		}

		private void DoScrollView()
		{
			if (fAutoScroll == 0)
				return;

			// Example: TopRowIndex 10 with a step of -1 becomes 9. The step is then reset, so each
			// drag-over moves at most one row.
			GridView.TopRowIndex += fAutoScroll;
			fAutoScroll = 0;
		}

		private void SetFindReferencesAppearance()
		{
			SetVisibility(barButtonItemFindReferences, OnFindReferences != null);
			// Enabled only when at least one selected record exists.
			barButtonItemFindReferences.Enabled = GetSelectedRecords().FirstOrDefault() != null;
		}

		private void BarButtonItemSelect_ItemClick(object sender, ItemClickEventArgs e)
		{
			DoSelect();
		}

		private void BarButtonItemDeselect_ItemClick(object sender, ItemClickEventArgs e)
		{
			DoDeselect();
		}

		internal void DoSelect()
		{
			DoSelect(true);
		}

		internal void DoDeselect()
		{
			DoSelect(false);
		}

		private void DoSelect(bool value)
		{
			OnSelectionStatusChanged?.Invoke(this, value);
		}

		internal void SetItemSelectCaptions(string itemSelectCaption, string itemDeselectCaption)
		{
			// Both captions must be non-empty; otherwise neither is changed.
			if (itemSelectCaption.IsNullOrEmpty() || itemDeselectCaption.IsNullOrEmpty())
				return;

			barButtonItemSelect.Caption = itemSelectCaption;
			barButtonItemDeselect.Caption = itemDeselectCaption;
		}
		private void SetSelectDeselectVisibility()
		{
			SetVisibility(barButtonItemSelect, OnSelectionStatusChanged != null);
			SetVisibility(barButtonItemDeselect, OnSelectionStatusChanged != null);
		}

		/// <summary>
		/// Sets the visibility of a bar button item
		/// </summary>
		private void SetVisibility(BarButtonItem control, bool visible)
		{
			control.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		/// <summary>
		/// Sets the visibility of a layoutcontrol item
		/// </summary>
		private void SetVisibility(LayoutControlItem control, bool visible)
		{
			control.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// components owns the popup menu, the bar manager, the scroll timer and the
				// tooltip controller that the designer created with it.
				components.Dispose();
				GridController?.Dispose();
				// GridController is nulled so that a second Dispose does not reach it again.
				GridController = null;
			}

			base.Dispose(disposing);
		}

		#region IBaseGridUC
		int IBaseGridUC.Width => Width;
		ControlCollection IBaseGridUC.Controls => Controls;
		#endregion
		#region IContextMenuUC
		bool IContextMenuUC.ContainsFocus => ContainsFocus;
		#endregion
		#region IBaseUC
		/// <summary>
		/// These explicit members pass straight through to the Control properties of the same
		/// names.
		/// </summary>
		string Common.UI.Interfaces.UserControls.IBaseUC.Name { get => this.Name; set => this.Name = value; }
		object Common.UI.Interfaces.UserControls.IBaseUC.Tag { get => this.Tag; set => this.Tag = value; }
		bool Common.UI.Interfaces.UserControls.IBaseUC.Enabled { get => this.Enabled; set => this.Enabled = value; }
		#endregion
	}
}	
