/*
 * Builds DevExpress grid views from a list of GridField descriptions, either for one view or for a
 * master view with a tree of nested detail levels. BuildGrid binds the data source with automatic
 * column creation off, then recreates one column per field and applies each field's caption,
 * visibility, edit, sort, group and filter options, plus an editor from
 * GetRepositoryItemFromGridFieldDisplayFieldType. Detail levels go through SetGrid, which records
 * each view's fields in DetailDisplayFields, while the master view's fields sit in DisplayFields.
 * Unbound column values are passed on to subscribers of DoCustomUnboundColumnData, and the focused
 * or selected rows are painted with a fixed highlight color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers {
    /// <summary>
    /// Controller that provides logic for handling a grid.
    /// </summary>
    public class GridController {
        /// <summary>
        /// List of display fields for the detail views
        /// </summary>
        public Dictionary<GridView, List<GridField>> DetailDisplayFields { get; private set; }

        /// <summary>
        /// Contains the display fields for the base grid view
        /// </summary>
        public List<GridField> DisplayFields { get; private set; }

        /// <summary>
        /// Contains the events that handle the special use cases for unbound columns
        /// </summary>
        internal event OnCustomUnboundColumnData DoCustomUnboundColumnData;

        /// <summary>
        /// Signature for subscribers that supply unbound cell values; it matches the grid's own
        /// CustomUnboundColumnData event so the arguments can be forwarded unchanged.
        /// </summary>
        internal delegate void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e);

        /// <summary>
        /// Default constructor
        /// </summary>
        public GridController() {
            // DisplayFields stays null until a master view is set up, but the detail map exists
            // from the start so AddOrUpdateDisplayFields can always look up and add to it.
            this.DetailDisplayFields = new Dictionary<GridView, List<GridField>>();
        }

        /// <summary>
        /// Attached only to lookups whose data enables delete; pressing the predefined Delete
        /// button clears the editor's value to null, and any other button is ignored here.
        /// </summary>
        private void Combo_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (e.Button.Kind == ButtonPredefines.Delete) {
                ((BaseEdit) sender).EditValue = null;
            }
        }

        #region Methods for creating new grid controls

        private RepositoryItemCheckEdit CreateBooleanControl() {
            return ComponentCreator.CreateBooleanControl();
        }

        private RepositoryItem CreateBooleanUserImageControl() {
            return ComponentCreator.CreateBooleanUserImageControl();
        }

        private RepositoryItem CreateBooleanDatabaseImageControl() {
            return ComponentCreator.CreateBooleanDatabaseImageControl();
        }

        private RepositoryItemTextEdit CreateDateTimeControl() {
            return ComponentCreator.CreateDateTimeControl();
        }

        /// <summary>
        /// Adds the caller's click handler to the delete button editor only when one is given; with
        /// null the editor is returned without a handler.
        /// </summary>
        private RepositoryItemButtonEdit CreateDeleteButtonEditControl(
            ButtonPressedEventHandler customMethod) {
            var repItem = ComponentCreator.CreateDeleteButtonEditControl();
            if (customMethod != null) {
                repItem.ButtonClick += customMethod;
            }

            return repItem;
        }

        private RepositoryItemTextEdit CreateDoubleControl() {
            return ComponentCreator.CreateDoubleControl();
        }

        /// <summary>
        /// Delegates to the full overload with editable false, so an ellipsis button built this way
        /// does not accept typed text.
        /// </summary>
        private RepositoryItemButtonEdit CreateEllipsisDeleteEditControl(
            ButtonPressedEventHandler customMethod) {
            return CreateEllipsisDeleteEditControl(false, customMethod);
        }

        /// <summary>
        /// Delegates to the full overload with no click handler; used for EditableEllipsisButton
        /// fields.
        /// </summary>
        private RepositoryItemButtonEdit CreateEllipsisDeleteEditControl(
            bool editable) {
            return CreateEllipsisDeleteEditControl(editable, null);
        }

        private RepositoryItemButtonEdit CreateEllipsisDeleteEditControl(
            bool editable, ButtonPressedEventHandler customMethod) {
            var repItem = ComponentCreator.CreateEllipsisDeleteEditControl(editable);
            if (customMethod != null) {
                repItem.ButtonClick += customMethod;
            }

            return repItem;
        }

        /// <summary>
        /// Returns null when the field type is not an enum, so the column gets no repository item
        /// instead of an enum combo box.
        /// </summary>
        private RepositoryItemComboBox CreateEnumComboBox(Type enumType) {
            if (!enumType.IsEnum) {
                return null;
            }

            return ComponentCreator.CreateEnumComboBox(enumType);
        }

        private RepositoryItemPictureEdit CreateImageControl() {
            return ComponentCreator.CreateImageControl();
        }

        private RepositoryItemTextEdit CreateIntegerControl() {
            return ComponentCreator.CreateIntegerControl();
        }

        /// <summary>
        /// Builds the lookup from the field's lookup data and attaches Combo_ButtonClick only when
        /// EnableDelete is set, which lets the user clear the value.
        /// </summary>
        private RepositoryItemLookUpEdit CreateLookup(GridFieldLookupData lookUpData) {
            var comboBox = ComponentCreator.CreateLookup(lookUpData);

            if (lookUpData.EnableDelete) {
                comboBox.ButtonClick += Combo_ButtonClick;
            }
            return comboBox;
        }

        private RepositoryItemMemoExEdit CreateMemoExControl() {
            return ComponentCreator.CreateMemoExControl();
        }

        private RepositoryItemTextEdit CreatePasswordControl() {
            return ComponentCreator.CreatePasswordControl();
        }

        private RepositoryItemPopupContainerEdit CreatePopupControl(Control popUpControl) {
            return ComponentCreator.CreatePopupControl(popUpControl);
        }

        private RepositoryItemButtonEdit CreatePopupForm(
            ButtonPressedEventHandler customMethod) {
            var repItem = ComponentCreator.CreatePopupForm();

            if (customMethod != null) {
                repItem.ButtonClick += customMethod;
            }

            return repItem;
        }

        private RepositoryItemRadioGroup CreateRadioEditControl() {
            return ComponentCreator.CreateRadioEditControl();
        }

        private RepositoryItemTextEdit CreateTextEditControl() {
            return ComponentCreator.CreateTextEditControl();
        }

        /// <summary>
        /// Rows without a row object are skipped; otherwise the grid's event is forwarded as is,
        /// and with no subscribers nothing happens because of the null-conditional invoke.
        /// </summary>
        private void CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
            if (e.Row == null) {
                return;
            }

            DoCustomUnboundColumnData?.Invoke(sender, e);
        }

        #endregion

        #region Methods for cell style and format

        /// <summary>
        /// Highlight the current selected row.
        /// </summary>
        public void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            // The sender is cast to GridView, so this handler only works on grid views; SetEvents
            // is what attaches it.
            var view = (GridView) sender;

            // In row selection modes a selected row with a row object is highlighted; the focused
            // row is highlighted in every mode, including cell selection.
            if (((view.OptionsSelection.MultiSelectMode != GridMultiSelectMode.CellSelect) &&
                 (view.GetRow(e.RowHandle) != null) &&
                 view.IsRowSelected(e.RowHandle)) || (view.FocusedRowHandle == e.RowHandle)) {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            }
        }

        #endregion

        #region Methods for settings

        /// <summary>
        /// Initialize the columns with the defined properties and controls.
        /// </summary>
        private void SetColumnsDisplay(GridView gridView, List<GridField> displayFields) {
            // Fields whose name has no matching column are skipped without error, so the field
            // list may hold more entries than the view has columns.
            foreach (var df in displayFields) {
                var col = gridView.Columns[df.Name];
                if (col != null) {
                    // An Image field also gets AllowSort reset to false inside this call, which
                    // the AllowSort check below then picks up, so image columns are never
                    // sortable.
                    col.ColumnEdit = GetRepositoryItemFromGridFieldDisplayFieldType(df);
                    col.OptionsColumn.AllowEdit = !df.ReadOnly;
                    col.Caption = df.ColumnHeader;
                    col.Visible = df.Visible;
                    // The same AllowRemove flag controls both hiding and moving the column.
                    col.OptionsColumn.AllowShowHide = df.AllowRemove;
                    col.OptionsColumn.AllowMove = df.AllowRemove;
                    col.CustomizationCaption = df.Manufacturer;
                    col.OptionsColumn.ShowInCustomizationForm = false;
                    col.OptionsColumn.AllowFocus = true;
                    // Read-only columns get a fixed gray cell background so they look different
                    // from editable ones.
                    if (!col.OptionsColumn.AllowEdit) {
                        col.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
                    }

                    col.SortOrder = df.SortOrder;
                    if (!df.AllowSort) {
                        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                    }

                    // Grouping is turned on and applied right away for each field flagged Group;
                    // several flagged fields give nested groups in list order.
                    if (df.Group) {
                        col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                        col.Group();
                    }

                    // This check comes after the editor, caption and sort settings, so a field
                    // flagged this way leaves its column partly set up when the exception is
                    // thrown.
                    if (df.HandleEditControlManually) {
                        throw new NotSupportedException("Manual show Controls is not implemented");
                    }

                    if (df.BestFit) {
                        col.BestFit();
                    }

                    // Filtering uses the displayed text instead of the underlying value, and users
                    // cannot change that mode.
                    col.FilterMode = ColumnFilterMode.DisplayText;
                    col.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
                }
            }
        }

        /// <summary>
        /// Set the events for the grid view 
        /// </summary> 
        private void SetEvents(GridView gridView) {
            // Each call subscribes the row style handler once more; BuildGrid calls it at the end
            // of every build.
            gridView.RowCellStyle +=
                new RowCellStyleEventHandler(this.GridView_RowCellStyle);
        }

        /// <summary>
        /// Removing before adding keeps at most one subscription per view, because CreateColumns
        /// and CreateColumnList call this once for every unbound column and would otherwise make
        /// the handler run several times per cell.
        /// </summary>
        private void SetUnboundColumnEvent(ColumnView view) {
            view.CustomUnboundColumnData -= this.CustomUnboundColumnData;
            view.CustomUnboundColumnData += this.CustomUnboundColumnData;
        }
        #endregion

        #region Methods for creating the grid

        /// <summary>
        /// Maps a field's display type to a new editor; EditableLookup, MultiLookup and any other
        /// type not listed return null. For example DeleteButton gets the field's click handler,
        /// while EditableEllipsisButton gets an editable ellipsis editor without one.
        /// </summary>
        internal RepositoryItem GetRepositoryItemFromGridFieldDisplayFieldType(GridField field) {
            switch (field.DisplayType) {
                case GridFieldDisplayFieldType.Boolean:
                    return CreateBooleanControl();
                case GridFieldDisplayFieldType.BooleanUserImage:
                    return CreateBooleanUserImageControl();
                case GridFieldDisplayFieldType.BooleanDatabaseImage:
                    return CreateBooleanDatabaseImageControl();
                case GridFieldDisplayFieldType.Lookup:
                    return CreateLookup(field.Lookup);
                case GridFieldDisplayFieldType.Enum:
                    return CreateEnumComboBox(field.FieldType);
                case GridFieldDisplayFieldType.Integer:
                    return CreateIntegerControl();
                case GridFieldDisplayFieldType.Double:
                    return CreateDoubleControl();
                case GridFieldDisplayFieldType.DateTimeToTime:
                    return CreateDateTimeControl();
                case GridFieldDisplayFieldType.MemoEx:
                    return CreateMemoExControl();
                case GridFieldDisplayFieldType.PopupEdit:
                    return CreatePopupControl(field.PopupControl);
                case GridFieldDisplayFieldType.Popup:
                    return CreatePopupForm(field.CustomButtonEditClickEventHandler);
                case GridFieldDisplayFieldType.Password:
                    return CreatePasswordControl();
                case GridFieldDisplayFieldType.Image:
                    // This mutates the passed-in field, so the change to AllowSort outlives the
                    // call.
                    field.AllowSort = false;
                    return CreateImageControl();
                case GridFieldDisplayFieldType.DeleteButton:
                    return CreateDeleteButtonEditControl(
                        field.CustomButtonEditClickEventHandler);
                case GridFieldDisplayFieldType.EllipsisButton:
                    return CreateEllipsisDeleteEditControl(
                        field.CustomButtonEditClickEventHandler);
                case GridFieldDisplayFieldType.EditableEllipsisButton:
                    return CreateEllipsisDeleteEditControl(true);
                case GridFieldDisplayFieldType.String:
                    return CreateTextEditControl();
                case GridFieldDisplayFieldType.Radio:
                    return CreateRadioEditControl();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Chooses the value type for an unbound column: lookup-like and ellipsis fields hold
        /// objects, the boolean variants hold booleans, and every other type, for example Double or
        /// Date, falls back to String.
        /// </summary>
        protected UnboundColumnType GetUnboundType(GridFieldDisplayFieldType displayType) {
            switch (displayType) {
                case GridFieldDisplayFieldType.String:
                    return UnboundColumnType.String;
                case GridFieldDisplayFieldType.Integer:
                    return UnboundColumnType.Integer;
                case GridFieldDisplayFieldType.Boolean:
                    return UnboundColumnType.Boolean;
                case GridFieldDisplayFieldType.BooleanUserImage:
                case GridFieldDisplayFieldType.BooleanDatabaseImage:
                    return UnboundColumnType.Boolean;
                case GridFieldDisplayFieldType.Lookup:
                case GridFieldDisplayFieldType.EllipsisButton:
                case GridFieldDisplayFieldType.EditableLookup:
                case GridFieldDisplayFieldType.MultiLookup:
                    return UnboundColumnType.Object;
                default:
                    return UnboundColumnType.String;
            }
        }

        /// <summary>
        /// Create unbound columns
        /// </summary> 
        private void CreateColumns(GridView gridView, List<GridField> displayFields) {
            // All existing columns are removed first, so repeated builds never leave stale or
            // duplicate columns.
            gridView.Columns.Clear();
            foreach (var df in displayFields) {
                var col = gridView.Columns.AddField(df.Name);
                // A column is made unbound only when the field's type is the UnboundColumnType
                // enum itself; in that case the unbound type is taken from the display type.
                if (df.FieldType.IsEnum && df.FieldType.UnderlyingSystemType == typeof(UnboundColumnType)) {
                    col.UnboundType = GetUnboundType(df.DisplayType);
                    SetUnboundColumnEvent(gridView);
                }
            }
        }

        /// <summary>
        /// The order matters: the fields are recorded first, then the columns are rebuilt from
        /// scratch, and only then are the display settings applied to the new columns.
        /// </summary>
        private void SetGrid(GridView gridView,
            List<GridField> displayFields, bool newDetailView) {
            AddOrUpdateDisplayFields(gridView, displayFields, newDetailView);
            SetGridColumns(gridView, displayFields, true);
            SetColumnsDisplay(gridView, displayFields);
        }

        /// <summary>
        /// With clearAllColumns true every column is dropped and recreated and the method returns
        /// early; with false, existing columns are kept, missing ones are added, columns not in the
        /// list are removed and the rest are reordered to match the list.
        /// </summary>
        private void SetGridColumns(GridView gridView, List<GridField> displayFields, bool clearAllColumns) {
            if (clearAllColumns) {
                gridView.Columns.Clear();
            }

            var foundColumns = CreateColumnList(gridView, displayFields, clearAllColumns);
            if (clearAllColumns) {
                return;
            }


            // Going from the last column to the first keeps the remaining indexes valid while
            // columns are removed.
            for (var index = gridView.Columns.Count - 1; index >= 0; index--) {
                if (!foundColumns.Contains(gridView.Columns[index].FieldName)) {
                    gridView.Columns.RemoveAt(index);
                }
            }

            //move only the relevant columns
            for (var i = 0; i < displayFields.Count; i++) {
                var df = displayFields[i];
                int index = displayFields.IndexOf(df);
                // Setting AbsoluteIndex places each column at its field's position; for example,
                // fields [B, A] give B index 0 and A index 1, whatever the earlier order was.
                gridView.Columns.ColumnByFieldName(df.Name).AbsoluteIndex = index;
            }
        }

        /// <summary>
        /// Returns the field names that were checked against existing columns; when clearAllColumns
        /// is true, nothing is checked or recorded and the list comes back empty, while every field
        /// still gets a new column.
        /// </summary>
        private List<string> CreateColumnList(GridView gridView, List<GridField> displayFields, bool clearAllColumns) {
            var foundColumns = new List<string>();
            foreach (var df in displayFields) {
                GridColumn col = null;
                if (!clearAllColumns) {
                    col = gridView.Columns.ColumnByFieldName(df.Name);
                    foundColumns.Add(df.Name);
                }
                if (col == null) {
                    var newCol = gridView.Columns.AddField(df.Name);
                    if (df.FieldType.IsEnum && df.FieldType.UnderlyingSystemType == typeof(UnboundColumnType)) {
                        newCol.UnboundType = GetUnboundType(df.DisplayType);
                        SetUnboundColumnEvent(gridView);
                    }
                }
            }

            return foundColumns;
        }
        
        private void AddOrUpdateDisplayFields(GridView gridView, List<GridField> displayFields, bool newDetailView) {
            // A view counts as the master only if it is not a detail view and is not being built
            // as a new one; CreateDetailView always passes true because its view is not yet linked
            // into the level tree.
            if (!gridView.IsDetailView && !newDetailView) {
                DisplayFields = displayFields;
            }
            else {
                // Detail fields are keyed by view instance, and rebuilding the same view replaces
                // its earlier list.
                if (DetailDisplayFields.ContainsKey(gridView)) {
                    DetailDisplayFields[gridView] = displayFields;
                }
                else {
                    DetailDisplayFields.Add(gridView, displayFields);
                }  
            }
        }

        #region Details
        /// <summary>
        /// Class that enables the creation of details
        /// </summary>
        public class DetailType {
            /// <summary>
            /// Details starts as an empty list, so nested levels are added to it after construction
            /// and the getter never returns null for objects built here.
            /// </summary>
            public DetailType(string name, string relationName, List<GridField> gridFields) {
                DetailName = name;
                RelationName = relationName;
                GridFields = gridFields;
                Details = new List<DetailType>();
            }

            public string DetailName { get; set; }
            public string RelationName { get; set; }
            public List<GridField> GridFields { get; }
            public List<DetailType> Details { get; }
        }
          
        /// <summary>
        /// Creates the detail view
        /// </summary>
        private GridView CreateDetailView(GridView gridViewMaster, DetailType detail) {

            // The new view is created on the master's grid control and takes its settings from the
            // second view in the repository, so at least two views must be registered there or the
            // index throws.
            var detailView = new GridView(gridViewMaster.GridControl);
            detailView.Assign(gridViewMaster.ViewRepository.Views[1], true);
            detailView.ViewCaption = detail.DetailName;
            SetGrid(detailView, detail.GridFields, true);
            return detailView;
        }

        /// <summary>
        /// Creates the detail node and stores the detail view
        /// </summary> 
        private GridLevelNode CreateDetailNode(GridView gridViewMaster, DetailType detail) {
            // Recursion follows the DetailType tree: each nested detail is built with the current
            // detail view as its master and added under this node, mirroring the tree in the
            // grid's level tree.
            var detailView = CreateDetailView(gridViewMaster, detail);
            var node = new GridLevelNode {
                LevelTemplate = detailView,
                RelationName = detail.RelationName
            };
            if (detail.Details != null && detail.Details.Count > 0) {
                foreach (var detailItem in detail.Details) {
                    node.Nodes.Add(CreateDetailNode(detailView, detailItem));
                }
            }

            return node;
        }

        #endregion

        /// <summary>
        /// The outer BeginUpdate/EndUpdate pair wraps both the master build and the detail nodes,
        /// so the view is not redrawn until every level is attached; each top-level detail becomes
        /// its own node at the root of the level tree.
        /// </summary>
        public void BuildGrid(GridView gridView, object data , List<GridField> displayFields , List<DetailType> details) {
            gridView.BeginUpdate();
            BuildGrid(gridView, data , displayFields);

            if (details != null) {
                foreach (var detail in details) {
                    var node = CreateDetailNode(gridView, detail);
                    gridView.GridControl.LevelTree.Nodes.Add(node);
                }
            }

            gridView.EndUpdate();
        } 
        
        /// <param name="gridView">THe grid view</param>
        /// <param name="data">The data</param>
        /// <param name="displayFields">The display fields</param> 
        /// <remarks>
        /// Initialize the grid view with the data and the display fields.</remarks> 
        public void BuildGrid(GridView gridView, object data, List<GridField> displayFields) {
            // A null view is ignored without error; a view with no grid control still gets its
            // columns, but the data source is not set.
            if (gridView == null) {
                return;
            }

            try {
                gridView.BeginUpdate();
                if (gridView.GridControl != null) {
                    // Automatic column creation is switched off before the data source is
                    // assigned, so the grid does not make its own columns that CreateColumns would
                    // then have to clear.
                    gridView.OptionsBehavior.AutoPopulateColumns = false;

                    gridView.GridControl.DataSource = data;
                    
                }

                // With a null field list the view keeps whatever columns it already has and only
                // the row, width and event steps run.
                if (displayFields != null) {
                    
                    CreateColumns(gridView, displayFields);
                    SetColumnsDisplay(gridView, displayFields);
                }

                // After binding, the first row is focused and selected, and CancelUpdateCurrentRow
                // then discards any pending edit on that row.
                if (gridView.RowCount > 0) {
                    gridView.MoveFirst();
                    gridView.SelectRow(0);
                    gridView.CancelUpdateCurrentRow();
                }

                // Auto width is switched off so each column keeps its fitted width, and only the
                // first 50 rows are measured, which limits the cost of BestFitColumns on large
                // data sets.
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.BestFitMaxRowCount = 50;
                gridView.BestFitColumns();
                SetEvents(gridView); 
            }
            finally {
                // EndUpdate runs in finally so the view is unlocked even when column setup throws,
                // for example on a field flagged HandleEditControlManually.
                gridView.EndUpdate();
            }
        }
        #endregion
     }
}
