/*
 * Builds and maintains the columns of a FentavexTreeList from GridField descriptions.
 * CreateColumns adds a hidden TypeDisp column when none exists, then one column per field. Each
 * column gets its properties from SetColumnProperties and its in-place editor from
 * GetRepositoryItemFromGridFieldDisplayFieldType. UpdateDisplayFields reapplies settings to
 * existing columns without changing their visibility. UpdateColumns adds missing fields and
 * removes columns that no field describes; both update methods run inside BeginUpdate/EndUpdate.
 * The tree list is taken from the user control at construction and disposed together with this
 * controller.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Utils;
using DevExpress.Data;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Manages the features of a tree.
    /// </summary>
    internal sealed class TreeController : EditorController, ITreeController
    {
        #region Consts

        /// <summary>
        /// Caption and field name of the hidden type column. RemoveColumns spares it by this
        /// caption, so it survives updates even when no GridField lists it.
        /// </summary>
        private const string TypeDisplayColumnCaption = "Type Display";
        private const string TypeDisplayFieldName = "TypeDisp";

        #endregion

        #region Fields

        /// <summary>
        /// Every method uses this field. After Dispose(true) it is null.
        /// </summary>
        private FentavexTreeList fTreeList;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeController"/> class.
        /// </summary>
        public TreeController(BaseDBTreeListUC baseDbTreeListUC) : base(baseDbTreeListUC)
        {
            fTreeList = baseDbTreeListUC.DbTreeList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a column for every field passed, without checking whether one already exists.
        /// AddColumns therefore passes only fields that have no column yet. The navigation and
        /// width options are reset on each call.
        /// </summary>
        internal void CreateColumns(List<GridField> displayFields)
        {
            if (!fTreeList.Columns.Any(c => c.FieldName == TypeDisplayFieldName))
            {
                AddColumnTypeDisp();
            }
            foreach (GridField field in displayFields)
            {
                var col = fTreeList.Columns.Add();
                SetColumnProperties(col, field);
                SetColumnEdit(col, field);
            }
            // Enter and Tab move between cells. AutoWidth is turned off so columns keep their own
            // widths instead of stretching to fill the control.
            fTreeList.OptionsNavigation.EnterMovesNextColumn = true;
            fTreeList.OptionsNavigation.UseTabKey = true;
            fTreeList.OptionsView.AutoWidth = false;
        }

        /// <summary>
        /// The column is hidden, read-only and kept out of the customization form, so users can
        /// neither show nor edit it.
        /// </summary>
        private void AddColumnTypeDisp()
        {
            var col = fTreeList.Columns.Add();
            col.Visible = false;
            col.Caption = TypeDisplayColumnCaption;
            col.FieldName = TypeDisplayFieldName;
            col.OptionsColumn.AllowEdit = false;
            col.OptionsColumn.ReadOnly = true;
            col.OptionsColumn.ShowInCustomizationForm = false;
            col.Name = "colTypeDisp";
        }

        /// <summary>
        /// Updates the display fields.
        /// </summary>
        /// <param name="displayFields">The display fields.</param>
        public void UpdateDisplayFields(List<GridField> displayFields)
        {
            // BeginUpdate defers redrawing until EndUpdate in the finally block, which runs even
            // if applying a field throws.
            fTreeList.BeginUpdate();
            try
            {
                foreach (GridField field in displayFields)
                {
                    // Fields with no matching column are skipped; UpdateColumns is the path that
                    // creates missing columns.
                    var col = fTreeList.Columns.ColumnByFieldName(field.Name);
                    if (col != null)
                    {
                        // Passing false keeps each column's current visibility instead of
                        // resetting it from the field.
                        SetColumnProperties(col, field, false);
                        SetColumnEdit(col, field);
                    }
                }
            }
            finally
            {
                fTreeList.EndUpdate();
            }
        }

        public void UpdateColumns(IReadOnlyCollection<GridField> displayFields)
        {
            fTreeList.BeginUpdate();
            try
            {
                AddColumns(displayFields);
                RemoveColumns(displayFields);
            }
            finally
            {
                fTreeList.EndUpdate();
            }
        }

        private void AddColumns(IEnumerable<GridField> displayFields)
        {
            // A field counts as missing when no column has its Name as FieldName.
            var fieldsToAdd = displayFields.Where(df => fTreeList.Columns.ColumnByFieldName(df.Name) == null);
            CreateColumns(fieldsToAdd.ToList());
        }

        private void RemoveColumns(IReadOnlyCollection<GridField> displayFields)
        {
            // A column is kept when its caption equals some field's ColumnHeader or the type
            // column's caption. ToList takes a snapshot, so removing columns inside the loop does
            // not change the sequence being enumerated.
            var columnsToRemove = fTreeList.Columns.ToList()
                .Where(column => !displayFields.Select(df => df.ColumnHeader).Contains(column.Caption) && column.Caption != TypeDisplayColumnCaption);
            foreach (var column in columnsToRemove)
            {
                fTreeList.Columns.Remove(column);
            }
        }

        /// <summary>
        /// Every column allows editing, and the field's ReadOnly flag is what restricts it. The
        /// SortOrder cast relies on the field's sort values sharing their numbers with SortOrder
        /// members, where Ascending is 1.
        /// </summary>
        private void SetColumnProperties(TreeListColumn col, GridField field, bool setVisibleProperty = true)
        {
            if (setVisibleProperty)
            {
                col.Visible = field.Visible;
            }
            col.FieldName = field.Name;
            col.Caption = field.ColumnHeader;
            col.OptionsColumn.AllowEdit = true;
            col.OptionsColumn.ReadOnly = field.ReadOnly;
            col.SortOrder = (SortOrder)field.SortOrder;
            col.OptionsColumn.AllowSort = IsFieldAllowedToSort(field);
            // Column names are "col" plus the field name, for example colSeparators, following the
            // same pattern as colTypeDisp.
            col.Name = "col" + col.FieldName;
            col.OptionsFilter.AllowFilter = field.AllowFilter;
            col.OptionsColumn.ShowInCustomizationForm = field.ShowInCustomizationForm;
            col.UnboundType = GetUnboundType(field.DisplayType);

            ApplyDefaultDisplaySettings(col);
        }

        /// <summary>
        /// Applies the per-column defaults to every column of the given tree list. A null argument
        /// fails in MustNotBeNull.
        /// </summary>
        internal void ApplyDefaultDisplaySettings(TreeList treeList)
        {
            treeList.MustNotBeNull(nameof(treeList));

            foreach (TreeListColumn column in treeList.Columns)
            {
                ApplyDefaultDisplaySettings(column);
            }
        }

        internal void ApplyDefaultDisplaySettings(TreeListColumn column)
        {
            // ActiveFilterEnabled is saved before the FilterMode change and restored afterwards,
            // so switching to display-text filtering leaves the filter's on/off state as it was.
            var state = fTreeList.ActiveFilterEnabled;
            column.FilterMode = ColumnFilterMode.DisplayText;
            fTreeList.ActiveFilterEnabled = state;
            column.OptionsFilter.ImmediateUpdateAutoFilter = true;
        }

        /// <summary>
        /// String, Int and Boolean map to their unbound types. Lookup, edit-control, checked-lookup
        /// and image fields map to Bound, which means the column takes its values from the data
        /// source. Any other type falls back to String.
        /// </summary>
        private UnboundColumnType GetUnboundType(GridFieldDisplayFieldType displayType)
        {
            switch (displayType)
            {
                case GridFieldDisplayFieldType.String:
                    return UnboundColumnType.String;
                case GridFieldDisplayFieldType.Int:
                    return UnboundColumnType.Integer;
                case GridFieldDisplayFieldType.Boolean:
                    return UnboundColumnType.Boolean;
                case GridFieldDisplayFieldType.Lookup:
                case GridFieldDisplayFieldType.EditControl:
                case GridFieldDisplayFieldType.CheckedGridLookup:
                case GridFieldDisplayFieldType.Image:
                    return UnboundColumnType.Bound;
                default:
                    return UnboundColumnType.String;
            }
        }

        private void SetColumnEdit(TreeListColumn column, GridField displayField)
        {
            column.ColumnEdit = GetRepositoryItemFromGridFieldDisplayFieldType(displayField);
        }

        /// <summary>
        /// This explicit interface member forwards to the internal method, so callers through the
        /// interface get the same editor.
        /// </summary>
        RepositoryItem ITreeController.GetRepositoryItemFromGridFieldDisplayFieldType(GridField gridField)
        {
            return GetRepositoryItemFromGridFieldDisplayFieldType(gridField);
        }

        /// <summary>
        /// Chooses an editor by display type. Checked-lookup, check-lookup, token and ellipsis
        /// editors are named after the field. DateTime, String, Int and unlisted types get a plain
        /// text editor. A read-only field also makes its editor read-only.
        /// </summary>
        internal RepositoryItem GetRepositoryItemFromGridFieldDisplayFieldType(GridField gridField)
        {
            RepositoryItem result;
            switch (gridField.DisplayType)
            {
                case GridFieldDisplayFieldType.Boolean:
                    result = CreateBooleanControl(gridField);
                    break;
                case GridFieldDisplayFieldType.DeleteButtonEdit:
                    result = CreateDeleteButtonEditControl(gridField.CustomButtonEditClickEventHandler);
                    break;
                case GridFieldDisplayFieldType.MemoEx:
                    result = CreateMemoExDropDownControl();
                    break;
                case GridFieldDisplayFieldType.Lookup:
                    result = CreateLookup(gridField.Lookup);
                    break;
                case GridFieldDisplayFieldType.CheckedGridLookup:
                    result = CreateGridLookup(gridField.Lookup);
                    result.Name = gridField.Name;
                    break;
                case GridFieldDisplayFieldType.CheckLookup:
                    result = CreateCheckedComboBox(gridField.Lookup);
                    result.Name = gridField.Name;
                    break;
                case GridFieldDisplayFieldType.TokenEdit:
                    result = CreateTokenEdit();
                    result.Name = gridField.Name;
                    break;
                case GridFieldDisplayFieldType.EditControl:
                    result = CreateEllipsisDeleteEditControl();
                    result.Name = gridField.Name;
                    break;
                case GridFieldDisplayFieldType.DateTime:
                case GridFieldDisplayFieldType.String:
                case GridFieldDisplayFieldType.Int:
                default:
                    result = CreateTextEditControl();
                    break;
            }
            // A null editor is returned as is.
            if (result != null && gridField.ReadOnly)
            {
                result.ReadOnly = true;
            }
            return result;
        }
        /// <summary>
        /// Posts the value in the active cell editor to the tree list.
        /// </summary>
        protected override void PostEditorAndValidateChanges()
        {
            fTreeList.PostEditor();
        }

        /// <summary>
        /// The tree list is disposed only when disposing is true. Clearing the field afterwards
        /// means later access finds null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Verfügbare verwaltete Ressourcen bereinigen:
                fTreeList?.Dispose();
                fTreeList = null;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
