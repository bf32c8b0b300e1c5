using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Editors;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
	/// <summary>
	/// Contract for grid user controls. ManualPopUpMenu, AutoSave and CancelAllOnEscape are also
	/// declared by IContextMenuUC, and one implementation satisfies both.
	/// </summary>
	public interface IBaseGridUC : IGridViewUC , IContextMenuUC , ICopyPasteUC
	{
		event NewObjectEventHandler OnNewObjectAdded;
		event NewSequenceObjectEventHandler OnNewSequenceObjectEventHandler;
		event NewEventHandler AddNewUnknownTypeRecord;
    event BeforeAddNewRow OnBeforeAddNewRow;
		event BeforeCopiedRow OnBeforeCopiedRow;
		event RowAdded OnOnRowAdded;
    event RowCopied OnRowCopied;
		event Copy CopyRecord;
    event CopyManual CopyManual;
    event CopyBaseType CopyBaseTypeRecord;
    event OnChanged FocusedRowChanged;
    event Select SelectRecords;
    event DoDeleteEventHandler DeleteRecord;
    event DoValidateEventHandler ValidateRecord;
    event BeforeDelete BeforeDelete;
    event SetLinkEventHandler SetRecordLink;
    event AcceptObjects AcceptRecords;
    event SortingEventHandler OnGetDefaultSorting;
    event RowCellStyleEventHandler RowCellSetStyleEvent;
    event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;
    event DoubleClickRecordEventHandler DoubleClickRecord;
    event AllowDelete OnAllowDelete;
    event AllowCopy OnAllowCopy;
    event EventHandler OnImport;
    event EventHandler OnMainShownEditor; 
    event AcceptDocuments AcceptOuterDocuments;
    event AfterValidateEventHandler AfterCellValueValidate;
    event AfterValidateEventHandler AfterRowValidate;

    event SelectionStatusChanged OnSelectionStatusChanged;
    event FindAllReferencesEventHandler OnFindReferences;

		/// <summary>
		/// When true, Escape during an edit also calls CancelAll on the shared repository
		/// connector.
		/// </summary>
		bool CancelAllOnEscape { get; set; }
    /// <summary>
    /// When true, a row is saved as soon as it validates.
    /// </summary>
    bool AutoSave { get; set; }
    /// <summary>
    /// When false, cells and rows are not validated on change, and no autosave happens.
    /// </summary>
    bool AutoValidateRow { get; set; }
		LayoutControl PanelLayoutControl { get; }
		#region Public
		IGridController GridController { get; }
		GridControl GridControl { get; }
		GridView GridView { get; }
		int Width { get; }
		Control.ControlCollection Controls { get; }
	  PopupMenu ManualPopUpMenu { get; set; }
		new ToolTipController ToolTipController { get; }

	  /// <summary>
		/// Method to set up a new gridview. Use this method to assign new list to the gridview.
		/// <para>It sets the gridview state to default.</para>
		/// </summary>
		void InitDisplay();
		/// <summary>
		/// Method to set focus to changed rowObject.
		/// </summary>
		/// <param name="rowObject">row object that should be focused</param>
		void SetActiveRow(object rowObject);
		List<IFentavexBase> GetSelectedRecords();
		List<T> GetSelectedRecords<T>() where T : class;
		FentavexBase GetFocusedRecord();
	  T GetFocusedRecord<T>() where T : class;
		#endregion
		#region Methods

		/// <summary>
		/// OnBeforeAddNewRow is raised first, and a handler can cancel the add.
		/// </summary>
		void AddObject();
		/// <summary>
		/// Confirmation is asked unless an OnAllowDelete handler turns it off.
		/// </summary>
		void DeleteObjects();
		/// <summary>
		/// Moves focus through every row while checking.
		/// </summary>
		bool ValidData();
		void RemoveDelegates();
		/// <summary>
		/// Sorts the columns with default order.
		/// </summary>
		void SortWithDefaultOrder();
		void BeginDataUpdate();
		void BeginUpdate();
		void EndDataUpdate();
		void EndUpdate();
		void Save();
		/// <summary>
		/// sets the readonly status as defines in current gridView
		/// on repositoryItem
		/// </summary>
		/// <param name="repositoryItem">item that needs to set the readOnlyStatus, if it is a TextEdit then finalized.</param>
		void SetRepositoryItemReadOnlyState(GridView gridView, GridColumn column, int rowHandle, RepositoryItem repositoryItem);
		bool HasColumnErrors();
		/// <summary>
		/// Opens the editor in the focused cell, the same way F2 does.
		/// </summary>
		void SetEditMode();

    // Puts special provided layoutControlItems in sequential order within the buttons if needed is (Use case: Print or Reports)
    void AddLayoutItem(LayoutControlItem layoutControlItem, int index);
    PopupMenu GetContextPopupMenu();
    #endregion
  }
}
