/*
 * Event argument types for grid, tree list and tab events: popup menu and add-button hooks,
 * drag-and-drop acceptance, tree cell edits before and after a value is set, custom cell value
 * lookup, and row or item validation. The before and after tree edit types wrap one DevExpress
 * VirtualTreeSetCellValueInfo object. An after-args object built from before-args shares that
 * info, so cancelling through either writes the same Cancel flag.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Inherits Cancel from CancelEventArgs; it starts false, and handlers can set it to veto the
    /// menu.
    /// </summary>
    public class BeforeShowingPopupMenuEventArgs : CancelEventArgs
    {
        public BeforeShowingPopupMenuEventArgs(PopupMenu popupMenu, GridView gridView)
        {
            GridView = gridView;
            PopupMenu = popupMenu;
        }

        public PopupMenu PopupMenu { get; }
        public GridView GridView { get; }
    }

    /// <summary>
    /// Inherits Handled from HandledEventArgs; it starts false for a handler to report that it
    /// dealt with the press.
    /// </summary>
    public class AddNewObjectButtonPressedEventArgs : HandledEventArgs
    {
        public AddNewObjectButtonPressedEventArgs(GridView gridView)
        {
            GridView = gridView;
        }

        public GridView GridView { get; }
    }

    public class AcceptObjectsEventArgs : EventArgs
    {
        public AcceptObjectsEventArgs(IDragObject dragObject, IFentavexBase target)
        {
            Target = target;
            DragObject = dragObject;
        }

        public IFentavexBase Target { get; }
        public IDragObject DragObject { get; }
        /// <summary>
        /// A null DragObject is tolerated here: these properties return a new empty list or an
        /// empty string, and each read creates a fresh list.
        /// </summary>
        public IReadOnlyCollection<IFentavexBase> XpoSources => DragObject?.XpoDataSource ?? new List<IFentavexBase>();
        public IReadOnlyCollection<IDtoDataSource> DtoSources => DragObject?.DtoDataSource ?? new List<IDtoDataSource>();
        public string DraggedString => DragObject?.DraggedText ?? string.Empty;
        /// <summary>
        /// Starts empty rather than null, so callers can test it or append to it without a null
        /// check.
        /// </summary>
        public string ErrorMessages { get; set; } = string.Empty;
    }

    public class SingleTabPageChangedEventArgs : EventArgs
    {
        public SingleTabPageChangedEventArgs(ISingleContentTabPage tabPage)
        {
            TabPage = tabPage;
        }

        public ISingleContentTabPage TabPage { get; }
    }

    public class BeforeTreeSetCellValueEventArgs : EventArgs
    {
        public BeforeTreeSetCellValueEventArgs(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            VirtualTreeSetCellValueInfo = info;
            // ShowProgressForm defaults to true, while ShowDeleteQuestion stays false until set.
            ShowProgressForm = true;
        }

        public DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo VirtualTreeSetCellValueInfo { get; }
        public bool ShowDeleteQuestion { get; set; }
        public bool ShowProgressForm { get; set; }
        public object OldValue => VirtualTreeSetCellValueInfo.OldCellData;
        public object NewValue => VirtualTreeSetCellValueInfo.NewCellData;
        public bool Cancel
        {
            get => VirtualTreeSetCellValueInfo.Cancel;
            // Writes straight through to the wrapped info, so a cancel set here is visible to
            // anything holding the same info object.
            set => VirtualTreeSetCellValueInfo.Cancel = value;
        }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column => VirtualTreeSetCellValueInfo.Column;
        public object FentavexNode => VirtualTreeSetCellValueInfo.Node;
    }

    public class AfterTreeSetCellValueEventArgs : EventArgs
    {
        public AfterTreeSetCellValueEventArgs(BeforeTreeSetCellValueEventArgs beforeArgs)
        {
            // Shares the same info object and copies both flags; ShowDeleteQuestion becomes
            // DeleteQuestionShown.
            VirtualTreeSetCellValueInfo = beforeArgs.VirtualTreeSetCellValueInfo;
            ShowProgressForm = beforeArgs.ShowProgressForm;
            DeleteQuestionShown = beforeArgs.ShowDeleteQuestion;
        }

        public AfterTreeSetCellValueEventArgs(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            // Built from the info alone, so ShowProgressForm and DeleteQuestionShown stay false.
            VirtualTreeSetCellValueInfo = info;
        }
        public DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo VirtualTreeSetCellValueInfo { get; }
        public bool ShowProgressForm { get; private set; }
        public bool DeleteQuestionShown { get; private set; }
        public bool Cancelled
        {
            get => VirtualTreeSetCellValueInfo.Cancel;
            set => VirtualTreeSetCellValueInfo.Cancel = value;
        }
        public object FentavexNode => VirtualTreeSetCellValueInfo.Node;
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column => VirtualTreeSetCellValueInfo.Column;
    }

    /// <summary>
    /// Not an EventArgs subclass; a handler fills CellValue and sets IsHandled, which start as null
    /// and false.
    /// </summary>
    public class CustomTreeGetCellValueEventArgs
    {
        public CustomTreeGetCellValueEventArgs(string dataFieldName, object target)
        {
            DataFieldName = dataFieldName;
            Target = target;
        }

        public string DataFieldName { get; }
        public object Target { get; }
        public object CellValue { get; set; }
        public bool IsHandled { get; set; }
    }
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(object row, string fieldName)
        {
            // A fresh ErrorInfo is created for each args object, and the property has no setter,
            // so handlers fill it in rather than replace it.
            ErrorInfo = new ErrorInfo();
            FieldName = fieldName;
            Row = row;
        }

        public string FieldName { get; }
        public object Row { get; }
        public ErrorInfo ErrorInfo { get; }
    }

    public class ValidateFocusedItemEventArgs : EventArgs
    {
        public ValidateFocusedItemEventArgs(object focusedItem)
        {
            FocusedItem = focusedItem;
        }

        /// <summary>
        /// Derived from Message: null, empty or whitespace-only text such as " " counts as valid,
        /// and any other text makes Valid false.
        /// </summary>
        public bool Valid => string.IsNullOrWhiteSpace(Message);
        public object FocusedItem { get; }
        public string Message { get; set; }
    }

    public class AfterValidateEventArgs : EventArgs
    {
        public AfterValidateEventArgs(bool errors)
        {
            HasErrors = errors;
        }

        public bool HasErrors { get; }
    }

    public class CheckUnlinkPermittedEventArgs : CancelEventArgs
    {
        public CheckUnlinkPermittedEventArgs(List<IType> items)
        {
            Items = items;
        }

        /// <summary>
        /// Replaces the list reference; because the setter is private, this is the only way for a
        /// handler to swap the list.
        /// </summary>
        public void SetItemList(List<IType> list)
        {
            Items = list;
        }

        public List<IType> Items { get; private set; }
        public string Message { get; set; }
    }
}
