using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Grid;
    using Events;

    /// <summary>
    /// Contract for a grid-based tree view control. It has its own row-changed and popup menu
    /// events.
    /// </summary>
    public interface IBaseTreeViewUC : IGridViewUC, IBaseColumnUC, IBaseUC, IDisposable, ICopyPasteUC, IContextMenuUC
    {
        #region Delegates

        /// <summary>
        /// Eventhandler to add a new unknown record type.
        /// </summary>
        event CustomUnboundColumnValidate OnCustomUnboundColumnValidate;

        /// <summary>
        /// Eventhandler to add a new object in the domain.
        /// </summary>
        event NewObjectEventHandler OnNewObjectAdded;

        /// <summary>
        /// Eventhandler to add a new object in the domain as a sequence.
        /// </summary>
        event NewSequenceObjectEventHandler OnNewSequenceObjectEventHandler;

        /// <summary>
        /// Eventhandler to copy a specific record.
        /// </summary>
        event Copy CopyRecord;

        /// <summary>
        /// Eventhandler to delete a specific record.
        /// </summary>
        event DoDeleteEventHandler DeleteRecord;

        /// <summary>
        /// Raised after records have been deleted.
        /// </summary>
        event AfterDeleteRecordEventHandler OnAfterDeleteRecord;

        /// <summary>
        /// Eventhandler to validate a specific record.
        /// </summary>
        event DoValidateEventHandler ValidateRecord;

        /// <summary>
        /// Event for change column in the specific moment
        /// </summary>
        new event OnChanged RowChanged;

        /// <summary>
        /// Event for change row in the specific moment
        /// </summary>
        event OnChanged OnRowRefocused;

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
        /// Eventhandler to allow delete.
        /// </summary>
        event AllowDelete OnAllowDelete;

        /// <summary>
        /// Eventhandler to allow copy.
        /// </summary>
        event AllowCopy OnAllowCopy;

        /// <summary>
        /// Eventhandler to draw cells on a grid.
        /// </summary>
        event RowCellStyleEventHandler RowCellSetStyleEvent;

        /// <summary>
        /// Eventhandler to replace the default Repository Editors based on tables.
        /// </summary>
        event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;

        /// <summary>
        /// Occurs when editor is displayed.
        /// </summary>
        event EventHandler OnDetailShownEditor;

        /// <summary>
        /// Occurs when editor is displayed.
        /// </summary>
        event EventHandler OnMainShownEditor;

        /// <summary>
        /// Occurs when the value of the editor is validated, but before marking it as valid.
        /// </summary>
        event BaseContainerValidateEditorEventHandler OnValidatingEditor;

        /// <summary>
        /// Raised after a row has been copied.
        /// </summary>
        event RowCopied RowCopied;

        /// <summary>
        /// Raised before the popup menu opens, so its items can be changed.
        /// </summary>
        event BeforeShowingPopupMenuEventHandler OnBeforeShowingPopupMenu;

        /// <summary>
        /// Raised when the add-new-object button is pressed.
        /// </summary>
        event AddNewObjectButtonPressedEventHandler OnAddNewObjectButtonPressed;

        /// <summary>
        /// Raised when the user asks to find all references of a record.
        /// </summary>
        event FindAllReferencesEventHandler OnFindReferences;
        #endregion Delegates

        #region Properties

        /// <summary>
        /// Gets the GridViewController.
        /// </summary>
        IGridController GridController { get; }

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        GridView GridView { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Add additional custom buttons to popupmenu
        /// </summary>
        void AddCustomButtonsToPopupMenu(string caption, ItemClickEventHandler handler, bool beginGroup);
        /// <summary>
        /// Adds ready-made bar buttons to the popup menu instead of building them from a caption
        /// and a handler.
        /// </summary>
        void AddCustomButtonsToPopupMenu(params BarButtonItem[] buttons);

        /// <summary>
        /// This will initially display any records.
        /// This may be manually invoked to refresh the GUI only.
        /// </summary>
        /// <param name="activeObject">Active Object to be set.</param>
        void SetActiveRow(IFentavexBase activeObject);

        /// <summary>
        /// Configuring dragdrop
        /// </summary>
        void SetDragDrop();

        /// <summary>
        /// Returns all the compatible objects by passing to the book.
        /// </summary>
        /// <returns>Returns selected industrial base list</returns>
        List<IFentavexBase> GetSelectedRecords();
        #endregion Methods
    }
}
