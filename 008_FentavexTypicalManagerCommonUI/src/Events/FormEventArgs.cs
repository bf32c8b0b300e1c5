/*
 * Event argument types raised by forms and editors for reference search, sorting, linking by drag
 * and drop, deleting, validating, selection, gray-out styling, configuration changes and layout
 * saving. Many are plain carriers filled in by the constructor. Several add a value that a handler
 * writes back. Some also set defaults that decide the outcome when no handler changes them:
 * CanDelete starts at No, both layout save flags start true, and ellipsis enabling starts false.
 */
using System;
using DevExpress.Data;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    public class FindAllReferencesEventArgs : EventArgs
    {
        public FindAllReferencesEventArgs(object selectedObject, bool isGoToReferenceEnabled)
        {
            SelectedObject = selectedObject;
            IsGoToReferenceEnabled = isGoToReferenceEnabled;
        }

        /// <summary>
        /// Both properties have public setters, so a handler may replace the selected object or
        /// change the go-to option before the raiser reads them back.
        /// </summary>
        public object SelectedObject { get; set; }
        public bool IsGoToReferenceEnabled { get; set; }
    }

    /// <summary>
    /// Abstract base for arguments that report one new value; derived types pass it to the
    /// protected constructor, and the value stays writable.
    /// </summary>
    public abstract class ValueChangedEventArgs<T> : EventArgs
    {
        protected ValueChangedEventArgs(T newValue)
        {
            NewValue = newValue;
        }

        public T NewValue { get; set; }
    }

    public class SortingEventArgs : EventArgs
    {
        private object fCollection;

        public SortingEventArgs(object collection) => fCollection = collection;

        public object Collection
        {
            get => fCollection;
            // Any assignment, even of the same reference or of null, sets CollectionChanged, which
            // tells the raiser that a handler supplied a collection; the constructor writes the
            // field directly and leaves the flag false.
            set
            {
                fCollection = value;
                CollectionChanged = true;
            }
        }

        public bool CollectionChanged { get; private set; }
        /// <summary>
        /// Null until a handler assigns it.
        /// </summary>
        public Dictionary<string, ColumnSortOrder> ColumnSortings { get; set; }
    }

    public class SetLinkEventArgs : EventArgs
    {
        public SetLinkEventArgs(IDragObject dragObject, IFentavexBase target)
        {
            Target = target;
            DragObject = dragObject;
        }

        public IDragObject DragObject { get; }
        /// <summary>
        /// These three forward to DragObject on every read with no null check, so DragObject must
        /// be non-null before they are read.
        /// </summary>
        public IReadOnlyCollection<IFentavexBase> XpoSources => DragObject.XpoDataSource;
        public IReadOnlyCollection<IDtoDataSource> DtoSources => DragObject.DtoDataSource;
        public string DraggedText => DragObject.DraggedText;
        public IFentavexBase Target { get; }
        /// <summary>
        /// LinkedItems and ValidateAfterLink are outputs for handlers and start as null and false.
        /// </summary>
        public IList<ILinked> LinkedItems { get; set; }
        public bool ValidateAfterLink { get; set; }
    }

    public class BeforeShowingGridEditorEventArgs : EventArgs
    {
        private bool fReadOnly;

        public BeforeShowingGridEditorEventArgs(GridColumn column, int rowHandle)
        {
            Column = column;
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }

        public bool ReadOnly
        {
            get => fReadOnly;
            // Setting ReadOnly to either true or false also sets Handled, so the raiser can tell
            // an explicit answer apart from the default false.
            set
            {
                fReadOnly = value;
                Handled = true;
            }
        }

        public bool Handled { get; private set; }
    }
    
    public class DoDeleteEventArgs : EventArgs
    {
        /// <summary>
        /// The list is kept by reference, not copied, and StandardDeleteAction and TargetRow stay
        /// writable for handlers.
        /// </summary>
        public DoDeleteEventArgs(List<IFentavexBase> fentavexObjects, bool standardDeleteAction, object targetRow)
        {
            FentavexObjects = fentavexObjects;
            StandardDeleteAction = standardDeleteAction;
            TargetRow = targetRow;
        }

        public List<IFentavexBase> FentavexObjects { get; private set; }
        public bool StandardDeleteAction { get; set; }
        public object TargetRow { get; set; }
    }

    public class DoValidateEventArgs : EventArgs
    {
        /// <summary>
        /// The list is kept by reference, and StandardValidateAction and TargetRow stay writable
        /// for handlers.
        /// </summary>
        public DoValidateEventArgs(List<IFentavexBase> fentavexObjects, bool standardValidateAction, object targetRow)
        {
            FentavexObjects = fentavexObjects;
            StandardValidateAction = standardValidateAction;
            TargetRow = targetRow;
        }

        public List<IFentavexBase> FentavexObjects { get; private set; }
        public bool StandardValidateAction { get; set; }
        public object TargetRow { get; set; }
    }

    public class DoubleClickRecordEventArgs : EventArgs
    {
        public DoubleClickRecordEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public class ItemEventArgs<T> : EventArgs
    {
        public ItemEventArgs(T item)
        {
            Item = item;
        }

        /// <summary>
        /// Leaves Item at its default, null for reference types, until SetItem is called.
        /// </summary>
        public ItemEventArgs() { }
        public T Item { get; private set; }
        /// <summary>
        /// Because Item's setter is private, this is the only public way to change Item after
        /// construction.
        /// </summary>
        public void SetItem(T value) => Item = value;
    }

    public class GrayOutTreeListItemEventArgs<T> : ItemEventArgs<T>
    {
        public GrayOutTreeListItemEventArgs(T item, TreeListColumn column) : base(item)
        {
            Column = column;
        }

        /// <summary>
        /// Starts false; handlers set it for the given item and tree list column.
        /// </summary>
        public bool GrayOutItem { get; set; }
        public TreeListColumn Column { get; }
    }

    public class GrayOutGridViewItemEventArgs<T> : ItemEventArgs<T>
    {
        public GrayOutGridViewItemEventArgs(T item, GridColumn column) : base(item)
        {
            Column = column;
        }

        /// <summary>
        /// Starts false; handlers set it for the given item and grid column.
        /// </summary>
        public bool GrayOutItem { get; set; }
        public GridColumn Column { get; }
    }

    public class ItemsEventArgs<T> : EventArgs
    {
        public ItemsEventArgs(IEnumerable<T> items)
        {
            // Goes through SetItems, so Items is a list copied from the input at this moment;
            // later changes to the source sequence are not seen, and a null input leaves Items
            // null.
            SetItems(items);
        }

        public IEnumerable<T> Items { get; private set; }

        /// <summary>
        /// Returns the same object as Items.
        /// </summary>
        public IEnumerable<T> Collection => Items;

        /// <summary>
        /// Lets a handler supply the items, copied as the constructor copies them.
        /// </summary>
        public void SetItems(IEnumerable<T> items) => Items = items?.ToList();
    }

    public class LinkProductItemEventArgs : EventArgs
    {
        public LinkProductItemEventArgs(IReadOnlyCollection<IFentavexBase> productItems, IReadOnlyCollection<IProductConfigurationElement> configurationElements)
        {
            ProductItems = productItems;
            ConfigurationElements = configurationElements;
        }

        public IReadOnlyCollection<IProductConfigurationElement> ConfigurationElements { get; }
        public IReadOnlyCollection<IFentavexBase> ProductItems { get; }
    }

    public class SelectArticleEventArgs : ItemEventArgs<IArticle>
    {
        public SelectArticleEventArgs(IArticle article, int count) : base(article)
        {
            ArticleCount = count;
        }

        public int ArticleCount { get; }
    }

    public class CanDeleteItemsEventArgs : EventArgs
    {
        public CanDeleteItemsEventArgs(IEnumerable<IFentavexBase> items)
        {
            // Deletion is refused by default: CanDelete starts at No, the lock flag starts false
            // and UsedItems stays null until a handler sets them.
            CanDelete = CanDelete.No;
            Items = items;
            IsLockedByUnsavedConfigChanges = false;
        }

        public CanDelete CanDelete { get; set; }

        public IEnumerable<IFentavexBase> Items { get; }
        public Dictionary<string, int> UsedItems { get; set; }
        public bool IsLockedByUnsavedConfigChanges { get; set; }
    }

    /// <summary>
    /// Adds no members to the base token-removed arguments and only forwards the token.
    /// </summary>
    public class ConfigurationEditConfigurationRemovedEventArgs : DevExpress.XtraEditors.TokenEditTokenRemovedEventArgs
    {
        public ConfigurationEditConfigurationRemovedEventArgs(DevExpress.XtraEditors.TokenEditToken token) : base(token)
        {

        }
    }

    public class TokenEditorCustomBackGroundEventArgs : EventArgs
    {
        public TokenEditorCustomBackGroundEventArgs(object value, System.Drawing.Color defaultColor)
        {
            Value = value;
            // TokenColor starts as the supplied default, and a handler may overwrite it for Value.
            TokenColor = defaultColor;
        }

        public object Value { get; }
        public System.Drawing.Color TokenColor { get; set; }
    }

    public class DefaultOffChangedEventArgs : EventArgs
    {
        public DefaultOffChangedEventArgs(IEnumerable<IFentavexBase> items, bool isSelected)
        {
            Items = items;
            IsSelected = isSelected;
        }

        public IEnumerable<IFentavexBase> Items { get; set; }
        public bool IsSelected { get; set; }
    }

    public class CheckCanRemoveFromConfigurationEventArgs : EventArgs
    {
        public CheckCanRemoveFromConfigurationEventArgs(IFentavexBase item, bool canRemove)
        {
            Item = item;
            // CanRemove starts from the caller's value and may be overwritten by handlers.
            CanRemove = canRemove;
        }

        public IFentavexBase Item { get; set; }
        public bool CanRemove { get; set; }
    }

    public class TypicalsDividedEventArgs : EventArgs
    {
        public TypicalsDividedEventArgs(IEnumerable<ISelectionTypicalBase> dividedTypicals)
        {
            DividedTypicals = dividedTypicals;
        }

        public IEnumerable<ISelectionTypicalBase> DividedTypicals { get; }
    }

    public class BeforeSaveLayoutSettingsEventArgs : EventArgs
    {
        public BeforeSaveLayoutSettingsEventArgs()
        {
            // Both flags start true, so both layout parts are saved unless a handler clears one of
            // them.
            ShouldSaveContentLayoutSettings = true;
            ShouldSaveDetailLayoutSettings = true;
        }

        public bool ShouldSaveContentLayoutSettings { get; set; }
        public bool ShouldSaveDetailLayoutSettings { get; set; }
    }

    public class EnableLookUpEllipsisEventArgs : EventArgs
    {
        public EnableLookUpEllipsisEventArgs(IAttributeBase attribute)
        {
            Attribute = attribute;
        }

        public IAttributeBase Attribute { get; set; }
        /// <summary>
        /// Starts false until a handler sets it.
        /// </summary>
        public bool IsEllipsisEnabled { get; set; }
    }

    public class NewObjectEventArgs : EventArgs
    {
        public NewObjectEventArgs(object newObject)
        {
            NewObject = newObject;
        }

        public object NewObject { get; }
    }

    public class NewSequenceObjectEventArgs : NewObjectEventArgs
    {
        public NewSequenceObjectEventArgs(object newObject, int sequenceNumber) : base(newObject)
        {
            // Adds a sequence number to the new object; both values are fixed at construction.
            SequenceNumber = sequenceNumber;
        }

        public int SequenceNumber { get; }
    }
}
