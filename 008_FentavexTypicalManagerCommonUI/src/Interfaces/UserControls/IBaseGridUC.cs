namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using Events;
    using Extenders;
    using static GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Forms;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// Contract for a grid user control. It combines the grid view, column, context menu, button
    /// extender and copy-paste contracts with record add, copy, delete, link and validation events.
    /// </summary>
    public interface IBaseGridUC : IGridViewUC, IBaseColumnUC, IBaseUC, IDisposable, IContextMenuUC, IButtonExtender, IBarButtonExtender, ICopyPasteUC
    {
        #region Delegates

        /// <summary>
        /// Eventhandler to add a new object in the domain.
        /// </summary>
        event NewObjectEventHandler OnNewObjectAdded;

        /// <summary>
        /// Raised when new objects are added as a sequence instead of one at a time.
        /// </summary>
        event NewSequenceObjectEventHandler OnNewSequenceObjectEventHandler;
        /// <summary>
        /// Eventhandler to add a new unknown record type.
        /// </summary>
        event NewEventHandler AddNewUnknownTypeRecord;

        /// <summary>
        /// Eventhandler to check before row is added.
        /// </summary>
        event BeforeAddNewRow OnBeforeAddNewRow;

        /// <summary>
        /// Eventhandler to check before row is copied.
        /// </summary>
        event BeforeCopiedRow OnBeforeCopiedRow;

        /// <summary>
        /// Eventhandler to notify after new row is added.
        /// </summary>
        event RowAdded OnOnRowAdded;

        /// <summary>
        /// Eventhandler to notify after new row is added.
        /// </summary>
        event RowCopied OnRowCopied;

        /// <summary>
        /// Eventhandler to copy a specific record.
        /// </summary>
        event Copy CopyRecord;

        /// <summary>
        /// Eventhandler to copy a specific record.
        /// </summary>
        event CopyManual CopyManual;

        /// <summary>
        /// to handle when base type is copied also as part of record copied
        /// </summary>
        event CopyBaseType CopyBaseTypeRecord;

        /// <summary>
        /// Eventhandler to select a record.
        /// </summary>
        event Select SelectRecords;

        /// <summary>
        /// Event for change row in the specific moment
        /// </summary>
        event OnChanged FocusedRowChanged;

        /// <summary>
        /// Eventhandler to delete a specific record.
        /// </summary>
        event DoDeleteEventHandler DeleteRecord;

        /// <summary>
        /// Eventhandler to validate a specific record.
        /// </summary>
        event DoValidateEventHandler ValidateRecord;

        /// <summary>
        /// Eventhandler to check before deleting.
        /// </summary>
        event BeforeDelete BeforeDelete;

        /// <summary>
        /// Eventhandler to link an object in the list.
        /// </summary>
        event SetLinkEventHandler SetRecordLink;

        /// <summary>
        /// Eventhandler to accept drag and drop object.
        /// </summary>
        event AcceptObjects AcceptRecords;

        /// <summary>
        /// Eventhandler to get the default sorting on the grid.
        /// </summary>
        event SortingEventHandler OnGetDefaultSorting;

        /// <summary>
        /// Eventhandler to draw cells on a grid.
        /// </summary>
        event RowCellStyleEventHandler RowCellSetStyleEvent;

        /// <summary>
        /// Eventhandler to replace the default Repository Editors based on tables.
        /// </summary>
        event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;

        /// <summary>
        /// Eventhandler to double click.
        /// </summary>
        event DoubleClickRecordEventHandler DoubleClickRecord;

        /// <summary>
        /// Eventhandler to allow delete.
        /// </summary>
        event AllowDelete OnAllowDelete;

        /// <summary>
        /// Eventhandler to allow copy.
        /// </summary>
        event AllowCopy OnAllowCopy;

        /// <summary>
        /// Occurs when the value inside Import button is pressed.
        /// </summary>
        event EventHandler OnImport;

        /// <summary>
        /// Occurs when editor is displayed.
        /// </summary>
        event EventHandler OnMainShownEditor;

        /// <summary>
        /// Raised when documents are dropped onto the grid from outside.
        /// </summary>
        event AcceptDocuments AcceptOuterDocuments;

        /// <summary>
        /// Raised after a single cell value has been validated.
        /// </summary>
        event AfterValidateEventHandler AfterCellValueValidate;

        /// <summary>
        /// Raised after a whole row has been validated.
        /// </summary>
        event AfterValidateEventHandler AfterRowValidate;

        /// <summary>
        /// Raised when the selection status of the grid changes.
        /// </summary>
        event SelectionStatusChanged OnSelectionStatusChanged;

        /// <summary>
        /// Raised when the user asks to find all references of a record.
        /// </summary>
        event FindAllReferencesEventHandler OnFindReferences;

        /// <summary>
        /// Lets subscribers validate cells in unbound columns, which the data source cannot
        /// validate.
        /// </summary>
        event CustomUnboundColumnValidate OnCustomUnboundColumnValidate;

        #endregion Delegates

        #region Properties

        /// <summary>
        /// Gets the GridViewController.
        /// </summary>
        IGridController GridController { get; }

        /// <summary>
        /// Gets the GridView.
        /// </summary>
        GridView GridView { get; }

        /// <summary>
        /// Gets the GridControl.
        /// </summary>
        GridControl GridControl { get; }

        /// <summary>
        /// Get the Tooltip Controller.
        /// </summary>
        ToolTipController ToolTipController { get; }

        /// <summary>
        /// Get the width of grid.
        /// </summary>
        int Width { get; }

        /// <summary>
        /// Get/Set if usercontrol can allow copying visibility.
        /// </summary>
        bool ShowCopyingButton { get; set; }

        /// <summary>
        /// Get/Set if usercontrol can allow deleting visibility.
        /// </summary>
        bool ShowDeletingButton { get; set; }

        /// <summary>
        /// Get/Set if grid can accept drag and drop objects.
        /// </summary>
        bool AllowDrop { get; set; }

        /// <summary>
        /// Get/Set if usercontrol can allow add new visibility
        /// </summary>
        bool ShowCreateNewButton { get; set; }

        /// <summary>
        /// Get/Set if usercontrol can allow export visibility
        /// </summary>
        bool ShowExportExcelButton { get; set; }

        /// <summary>
        ///Get/Set Import/Export Visibility
        /// </summary>
        bool ShowImportExportButton { get; set; }

        /// <summary>
        /// Get/Set if usercontrol can support multi-selection behviour (Ctrl, double-click,etc)
        /// </summary>
        bool MultiSelectMode { get; set; }

        /// <summary>
        /// Gets the controls.
        /// </summary>
        Control.ControlCollection Controls { get; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// This will initially display any records.
        /// This may be manually invoked to refresh the GUI only.
        /// </summary>
        void InitDisplay();

        /// <summary>
        /// Set active row.
        /// </summary>
        void SetActiveRow(object activeObject);

        /// <summary>
        /// Gets the selected record.
        /// </summary>
        /// <typeparam name="T">generic type </typeparam>
        /// <returns> an Object point to the selected record in the grid.</returns>
        T GetFocusedRecord<T>() where T : class;

        /// <summary>
        /// Begin datasource update.
        /// </summary>
        void BeginDataUpdate();

        /// <summary>
        /// Begin update.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// End update.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// End datasource update.
        /// </summary>
        void EndDataUpdate();

        /// <summary>
        /// Returns all the compatible objects by passing to the book.
        /// </summary>
        /// <returns>List of IFentavexBase</returns>
        List<IFentavexBase> GetSelectedRecords();

        /// <summary>
        /// Sorting the grid default sorting.
        /// </summary>
        void SortWithDefaultOrder();

        /// <summary>
        /// Setting edit mode.
        /// </summary>
        void SetEditMode();

        /// <summary>
        /// To save from the controls.
        /// </summary>
        void Save();

        /// <summary>
        /// Adding new object without displaying wizard.
        /// </summary>
        void AddObject();

        /// <summary>
        /// Deleting specific object.
        /// </summary>
        void DeleteObjects();
        /// <summary>
        /// Disables the grid's buttons.
        /// </summary>
        void DisableButtons();

        #endregion Public Methods
    }
}
