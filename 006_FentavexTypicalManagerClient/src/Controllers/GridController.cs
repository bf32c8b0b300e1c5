/*
 * Turns lists of GridField descriptions into DevExpress grid columns, bands, in-place editors and
 * detail levels, and relays editor activity to subscribers through events. Configure picks a
 * GridView or BandedGridView path from the mode fixed at construction. Both paths record the
 * fields in DisplayFields or DetailDisplayFields, build columns, apply per-field settings through
 * SetColumnsDisplay, and then bind the data. When the grid control reports a new data source,
 * DoOnDataSourceSet uses the recorded fields and the detail relation names to limit what an XPO
 * collection exposes. Fields flagged for manual editing are collected during display setup, and
 * DoCustomRowCellEdit later uses that set to choose an editor for each row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Columns;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using GridMode = Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC.GridMode;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Binds GridField lists to one FentavexGridControl. It builds columns, bands and in-place
    /// editors, remembers filters across rebinds, and forwards editor events to its own events. The
    /// grid control passed in is disposed with this controller.
    /// </summary>
    public class GridController : EditorController, IGridController
    {
        /// <summary>
        /// Fired when a custom unbound column that has the <see cref="DevExpress.Data.UnboundColumnType.Object"/>
        /// unbound type and is not linked to a repository item requires a display value. Handle this event to
        /// specify the displaying value. You can use the <see cref="DevExpress.XtraGrid.Columns.GridColumn.FieldName"/>
        /// property to distinguish between unbound columns.
        /// </summary>
        public event Fentavex.TypicalManager.Common.UI.Events.OnCustomUnboundColumnData DoCustomUnboundColumnData;
        /// <summary>
        /// Raised when xpo cell value is getting ready to display in <see cref="FentavexGridControl"/>.<br />
        /// </summary>
        public event Fentavex.TypicalManager.Common.UI.Events.GetXpoCellValueType OnGetXpoCellValueType;
        /// <summary>
        /// Raised when dto cell value is getting ready to display in <see cref="FentavexGridControl"/>.<br />
        /// </summary>
        public event Fentavex.TypicalManager.Common.UI.Events.GetDtoCellValueType OnGetDtoCellValueType;
        /// <summary>
        /// Raised when lookup value in <see cref="FentavexGridControl"/> is ready to be changed (used for an Xpo object).<br />
        /// This event is raised after <see cref="EventArgs"/> event parameter.EditValueChanging is raised.
        /// <img src="..\Resources\GridController.OnLookupValueChanging.png"></img>
        /// </summary>
        public event Fentavex.TypicalManager.Common.UI.Events.LookupValueXpoChanging OnLookupValueXpoChanging;
        /// <summary>
        /// Raised when lookup value in <see cref="FentavexGridControl"/> is ready to be changed (used for a Dto object).<br />
        /// This event is raised after <see cref="EventArgs"/> event parameter.EditValueChanging is raised.
        /// <img src="..\Resources\GridController.OnLookupValueChanging.png"></img>
        /// </summary>
        public event Fentavex.TypicalManager.Common.UI.Events.LookupValueDtoChanging OnLookupValueDtoChanging;
        /// <summary>
        /// Raised when text editor value is ready to be changed (used for a Dto object).<br />
        /// </summary>
        public event Fentavex.TypicalManager.Common.UI.Events.TextValueDtoChanged OnTextValueChanged;
        /// <summary>
        /// Raised by every repository item built through CreateRepositoryItemFromGridField, with
        /// the in-place editor as sender, whatever the display type.
        /// </summary>
        public event EventHandler OnEditValueChanged;
        
        /// <summary>
        /// Fixed at construction. It selects the init path in Configure and turns on
        /// ColumnAutoWidth only for LookUpView.
        /// </summary>
        private readonly GridMode fGridMode;
        
        /// <summary>
        /// Names of fields whose HandleEditControlManually flag was seen. The set is created on the
        /// first such field and is only ever added to, so a field stays manual across later
        /// Configure calls until Dispose clears the set.
        /// </summary>
        private HashSet<string> fManuallyEditControlFieldNames;
        
        /// <summary>
        /// Fired when the <see cref="GridView"/> object requires the <see cref="RepositoryItem"/> object
        /// to display in the repository or to calculate in-place editors in grid columns and tree list
        /// nodes. The event allows you to access and modify <see cref="RepositoryItem"/> objects and their
        /// properties at runtime.
        /// </summary>
        public event DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>
        /// The main view's fields from the latest call on a non-detail view. The caller's list
        /// object itself is stored, so later changes to that list show here. It stays null until
        /// the first call, and while it is null DoOnDataSourceSet does nothing.
        /// </summary>
        public List<GridField> DisplayFields { get; private set; }
        
        /// <summary>
        /// Fields per detail view, keyed by the view instance. CreateDetailView registers each
        /// template view here, and a later list for the same view replaces the earlier one.
        /// </summary>
        public Dictionary<GridView, List<GridField>> DetailDisplayFields { get; }

        /// <summary>
        /// When true, Configure switches every field to custom sort mode and SetColumnsDisplay
        /// hooks a comparer that places nulls last. It must be set before Configure to take effect.
        /// </summary>
        public bool CustomSortModePlaceNullValuesAtBottom { get; set; }

        /// <summary>
        /// Set to null in Dispose. After that, Reload and RefreshVisibleRows return at once through
        /// their null checks.
        /// </summary>
        FentavexGridControl fGridControl;

        /// <summary>
        /// A deferred query over the details passed to the tree-view Configure, so it is
        /// re-evaluated each time DoOnDataSourceSet enumerates it. The relation names are appended
        /// after the field names.
        /// </summary>
        IEnumerable<string> fDetailProperties;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="baseUC">Base user control where controller is used.</param>
        /// <param name="gridMode">Specifies the grid control's initial mode.</param>
        public GridController(BaseUC baseUC, FentavexGridControl gridControl, GridMode gridMode) : base(baseUC)
        {
            fGridControl = gridControl;
            // DoOnDataSourceSet reads DisplayFields, which the Configure paths fill before they
            // bind data, so the handler sees the current field list.
            fGridControl.OnDataSourceSet += DoOnDataSourceSet;
            fGridMode = gridMode;
            DetailDisplayFields = new Dictionary<GridView, List<GridField>>();
        }

        /// <summary>
        /// Configures a <see cref="FentavexGridControl"/>.
        /// </summary>
        public void Configure(object data, List<GridField> displayFields)
        {
            // With clearAllColumns false, columns that already match a field name are kept instead
            // of being rebuilt.
            Configure(data, displayFields, clearAllColumns: false);
        }

        /// <summary>
        /// Configures a <see cref="IBaseTreeViewUC"/>.
        /// </summary>
        public void Configure(IBaseTreeViewUC treeViewUC, object data, List<GridField> displayFields, List<DetailType> details)
        {
            var gridView = treeViewUC.GridView;
            try
            {
                gridView.BeginUpdate();
                // Set before Configure, because binding data there can raise OnDataSourceSet, and
                // that handler reads these names.
                fDetailProperties = from x in details select x.RelationName;
                Configure(data, displayFields);
                // Each detail becomes a level node, built recursively with its own view and
                // columns. The query runs lazily inside the foreach below.
                var detailNodes = from detail in details select CreateDetailNode(gridView, detail);
                foreach (var n in detailNodes)
                {
                    gridView.GridControl.LevelTree.Nodes.Add(n);
                }
                treeViewUC.SetDragDrop();
            }
            finally
            {
                // Runs even if column building throws, so the tree view is not left locked.
                gridView.EndUpdate();
            }
        }
        /// <summary>
        /// Configures a <see cref="FentavexGridControl"/>.
        /// </summary>
        /// <param name="data">Data source to for the grid control.</param>
        /// <param name="displayFields">list of columns to show in the grid control.</param>
        /// <param name="clearAllColumns">Clears existing columns before adding new ones.</param>
        public void Configure(object data, List<GridField> displayFields, bool clearAllColumns)
        {
            // Overwrites each field's SortMode before any column is built, so
            // SetColumnDisplaySettings copies Custom onto every column and the grid raises
            // CustomColumnSort. This happens before the MainView check, so the fields are changed
            // even when the method returns early.
            if (CustomSortModePlaceNullValuesAtBottom)
            {
                foreach (GridField gridField in displayFields)
                {
                    gridField.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                }
            }
            if (fGridControl.MainView == null) return;
            // An entity type stands for the active company standard's collection of that type.
            if (data is Type type && ServiceLocator.Resolve<TypicalManager.Services.ICompanyStandardRepository>().ActiveCompany is object standard)
            {
                // Searches the active standard's public properties for one whose type is exactly
                // XPCollection<T> for the given type. If found, its value replaces data. If no
                // such property exists, or its value is null, the Type object itself stays as
                // data.
                data = standard.GetType().GetProperties().FirstOrDefault(p => p.PropertyType == typeof(XPCollection<>).MakeGenericType(type))?.GetValue(standard) ?? data;
            }
            try
            {
                fGridControl.MainView.BeginUpdate();

                // GridView and LookUpView take the same path and differ only in ColumnAutoWidth
                // inside InitGridView. A MainView of another type casts to null, and InitGridView
                // then returns at once. An unknown mode configures nothing.
                switch (fGridMode)
                {
                    case GridMode.GridView:
                        {
                            InitGridView(fGridControl.MainView as GridView, data, displayFields, clearAllColumns);
                            break;
                        }
                    case GridMode.BandedView:
                        {
                            InitBandedGridView(fGridControl.MainView as BandedGridView, data, displayFields);
                            break;
                        }
                    case GridMode.LookUpView:
                        {
                            InitGridView(fGridControl.MainView as GridView, data, displayFields, clearAllColumns);
                            break;
                        }
                    default:
                        break;
                }
            }
            finally
            {
                fGridControl.MainView.EndUpdate();
            }
        }

        void DoOnDataSourceSet(object sender, DataSetEventArgs e)
        {
            // Only XPO collections are restricted, and only after some fields have been recorded.
            // Any other source is left as it is.
            if (!(e.Collection is XPBaseCollection xpoCollection) || DisplayFields == null) return;
            List<string> dispFields = DisplayFields
                .Where(x => x.IncludeInDisplayableProperties)
                .Select(x => x.Name)
                .ToList();
            if (fDetailProperties != null)
            {
                dispFields.AddRange(fDetailProperties);
            }
            // DisplayableProperties takes a semicolon-separated list. For example, fields Name and
            // Address.City plus the detail relation Orders give "Name;Address.City;Orders". When
            // the list is empty, or its first name is null, the single property "this" is used
            // instead.
            xpoCollection.DisplayableProperties = dispFields.FirstOrDefault() == null 
                ? "this"
                : string.Join(";", dispFields);
        }

        /// <summary>
        /// Reloads the grid view.
        /// </summary>
        /// <param name="data">Data source to for the grid control.</param>
        public void Reload(object data)
        {
            Reload(data, false);
        }

        /// <summary>
        /// Reloads the grid view.
        /// </summary>
        /// <param name="data">Data source to for the grid control</param>
        /// <param name="saveLayoutSettings">True to save current layout settings.</param>
        public void Reload(object data, bool saveLayoutSettings)
        {
            // Any non-null options object turns on saving and restoring the layout. Here a default
            // GridLayoutOptions is used.
            Reload(data, saveLayoutSettings ? new GridLayoutOptions() : null);
        }

        public void Reload(object data, GridLayoutOptions options)
        {
            // Nothing happens without a focused view, and this check also covers a controller that
            // has been disposed.
            if (fGridControl?.FocusedView == null) return;
            try
            {
                fGridControl.BeginUpdate();
                // The layout is saved only when one real data source replaces another. Binding the
                // first source, or clearing the source with null, skips both save and restore.
                var loadSaveLayouts = data != null && fGridControl.DataSource != null;
                var optionsExist = options != null;
                var focusedGridView = fGridControl.FocusedView as GridView;
                GridLayoutHelper layoutHelper = null;
                if (optionsExist && loadSaveLayouts)
                {
                    layoutHelper = new GridLayoutHelper(options);
                    layoutHelper.SaveViewInfo(focusedGridView);
                }
                // Clearing the source first means that assigning the same object again still goes
                // through a full unbind and rebind.
                fGridControl.DataSource = null;
                fGridControl.DataSource = data;

                // focusedGridView was captured before the rebind. Without options, focus goes back
                // to the first row. With options, the saved view info is reapplied to that same
                // view object. With options but nothing saved, neither happens.
                if (!optionsExist && focusedGridView != null)
                {
                    focusedGridView.MoveFirst();
                    focusedGridView.SelectRow(0);
                }
                else if (optionsExist && layoutHelper != null)
                {
                    layoutHelper.LoadViewInfo(focusedGridView);
                }
            }
            finally
            {
                fGridControl.EndUpdate();
            }
        }

        /// <summary>
        /// For now, it is a workaround to refresh only visible rows.
        /// </summary>
        public void RefreshVisibleRows()
        {
            // Only a focused GridView is handled. Other view kinds, or a disposed controller,
            // return at once.
            if (!(fGridControl?.FocusedView is GridView gridView)) return;

            var visibleIndex = 0;
            var visibleHandle = gridView.GetVisibleRowHandle(visibleIndex);

            // GetVisibleRowHandle returns InvalidRowHandle once the index passes the last visible
            // row, and that ends the loop. Each row is refreshed on its own rather than the whole
            // view at once.
            while (visibleHandle != GridControl.InvalidRowHandle)
            {
                gridView.RefreshRow(visibleHandle);
                visibleHandle = gridView.GetVisibleRowHandle(++visibleIndex);
            }
        }

        /// <summary>
        /// The node's RelationName has to match the master row's relation for the grid to find the
        /// child rows. Nested details recurse with the child view as the new master, so the level
        /// depth follows the DetailType tree.
        /// </summary>
        GridLevelNode CreateDetailNode(GridView gridViewMaster, DetailType detail)
        {
            var childView = CreateDetailView(gridViewMaster, detail);
            var detailNode = new GridLevelNode()
            {
                LevelTemplate = childView,
                RelationName = detail.RelationName
            };
            if (detail.Details != null && detail.Details.Count > 0)
            {
                foreach (var innerDetail in detail.Details)
                {
                    detailNode.Nodes.Add(CreateDetailNode(childView, innerDetail));
                }
            }
            return detailNode;
        }

        GridView CreateDetailView(GridView gridViewMaster, DetailType detail)
        {
            var detailView = new FentavexGridView(gridViewMaster.GridControl);
            GridViewStoreLayoutHelper.SetGridViewLayoutStoreOptions(detailView);
            // Settings are copied from the second view in the master control's view repository, so
            // that repository must hold at least two views before details are configured.
            var templateView = gridViewMaster.ViewRepository.Views[1];
            // The true argument copies the template's event handlers as well as its settings.
            detailView.Assign(templateView, true);
            detailView.ViewCaption = detail.DetailName;
            // newDetailView sends these fields to DetailDisplayFields even when the new view does
            // not report itself as a detail view.
            CreateColumns(detailView, detail.GridFields, newDetailView: true);
            return detailView;
        }

        /// <summary>
        /// Builds <see cref="GridView"/>  columns.
        /// </summary>
        /// <param name="gridView">Grid view where columns are defined.</param>
        /// <param name="displayFields">List of columns to show in the grid control.</param>
        public void CreateColumns(GridView gridView, List<GridField> displayFields)
        {
            // Public entry point for main-level views. The fields replace DisplayFields unless the
            // view reports itself as a detail view.
            CreateColumns(gridView, displayFields, newDetailView: false);
        }

        /// <summary>
        /// Builds <see cref="GridView"/>  columns.
        /// </summary>
        /// <param name="gridView">Grid view where columns are defined.</param>
        /// <param name="displayFields">List of columns to show in the grid control.</param>
        void CreateColumns(GridView gridView, List<GridField> displayFields, bool newDetailView)
        {
            AddOrUpdateDisplayFields(gridView, displayFields, newDetailView);
            // Here the columns are always cleared and rebuilt, so no column is excluded from
            // display setup.
            BuildGridColumns(gridView, displayFields, true);
            SetColumnsDisplay(gridView, displayFields);
        }

        /// <summary>
        /// Returns the columns that already existed for a field and were kept. When
        /// clearGridColumns is true the list is always empty, because no lookup is done.
        /// </summary>
        private List<GridColumn> BuildGridColumns(GridView gridView, List<GridField> displayFields, bool clearGridColumns)
        {
            if (clearGridColumns)
            {
                gridView.Columns.Clear();
            }
            var displayedFieldNames = new List<string>();
            List<GridColumn> preExistingColumns = new List<GridColumn>();
            bool unboundColumn = false;
            foreach (GridField field in displayFields)
            {
                GridColumn column = null;
                // Existing columns are looked up only in keep mode. Each field name is recorded
                // there so that columns not listed can be removed afterwards.
                if (!clearGridColumns)
                {
                    column = gridView.Columns.ColumnByFieldName(field.Name);
                    displayedFieldNames.Add(field.Name);
                }
                if (column != null)
                {
                    preExistingColumns.Add(column);
                    continue;
                }
                column = gridView.Columns.AddField(field.Name);
                // A field whose FieldType is the UnboundColumnType enum marks an unbound column.
                // Its actual unbound type comes from DisplayType; for example, Lookup gives
                // Object.
                if (field.FieldType.IsEnum && field.FieldType.UnderlyingSystemType == typeof(UnboundColumnType))
                {
                    unboundColumn = true;
                    column.UnboundType = GetUnboundType(field.DisplayType);
                }
            }
            // If any column is unbound, the data hook is attached once for the view.
            if (unboundColumn)
            {
                SetUnboundColumnEvent(gridView);
            }
            // In clear mode the columns were just added in field order, so removal and reordering
            // are skipped.
            if (clearGridColumns)
            {
                return preExistingColumns;
            }
            // The loop walks backwards so RemoveAt does not shift the indexes still to be visited.
            // For example, columns A, B, C with fields C, A remove only B.
            for (int i = gridView.Columns.Count - 1; i >= 0; i--)
            {
                if (!displayedFieldNames.Contains(gridView.Columns[i].FieldName))
                    gridView.Columns.RemoveAt(i);
            }
            foreach (GridField field in displayFields)
            {
                // IndexOf returns the first equal entry, so a field object listed twice takes its
                // first position. For example, fields C, A put C at 0 and A at 1, in both absolute
                // and visible order.
                int columnPosition = displayFields.IndexOf(field);
                GridColumn column = gridView.Columns.ColumnByFieldName(field.Name);
                column.AbsoluteIndex = columnPosition;
                column.VisibleIndex = columnPosition;
            }
            return preExistingColumns;
        }

        void AddOrUpdateDisplayFields(GridView gridView, List<GridField> displayFields, bool newDetailView)
        {
            // A view counts as a detail view either by the grid's own flag or by the caller's
            // newDetailView. Its list replaces any earlier list for that view.
            if (gridView.IsDetailView || newDetailView)
            {
                DetailDisplayFields[gridView] = displayFields;
            }
            else
            {
                DisplayFields = displayFields;
            }
        }

        /// <summary>
        /// Refreshes captions, read-only state, sort permission and format on existing columns. It
        /// does not add, remove or reorder columns, and it does not replace their editors. Fields
        /// that have no column are skipped.
        /// </summary>
        public void UpdateDisplayFields(GridView gridView, List<GridField> displayFields)
        {
            // A null view returns before DisplayFields is touched.
            if (gridView == null) return;
            AddOrUpdateDisplayFields(gridView, displayFields, false);
            gridView.BeginUpdate();
            try
            {
                bool unboundColumn = false;
                foreach (GridField field in displayFields)
                {
                    GridColumn column = gridView.Columns.ColumnByFieldName(field.Name);
                    if (column == null) continue;
                    if (field.FieldType.IsEnum && field.FieldType.UnderlyingSystemType == typeof(UnboundColumnType))
                    {
                        column.UnboundType = GetUnboundType(field.DisplayType);
                        unboundColumn = true;
                    }
                    UpdateColumnDisplaySettings(field, column);
                }
                if (unboundColumn)
                {
                    SetUnboundColumnEvent(gridView);
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// excludedColumns are the columns kept from an earlier build. They keep their editors and
        /// settings, but their visibility is still recomputed below.
        /// </summary>
        void SetColumnsDisplay(GridView gridView, List<GridField> displayFields, List<GridColumn> excludedColumns = null)
        {
            foreach (GridField field in displayFields)
            {
                // The indexer looks up by field name. A missing column gives null, which
                // SetColumnDisplaySettings ignores.
                GridColumn column = gridView.Columns[field.Name];
                if (excludedColumns != null && excludedColumns.Contains(column)) continue;
                SetColumnDisplaySettings(field, column);
                gridView.Columns.ForEach(c =>
                    c.Visible = displayFields.SingleOrDefault(f => f.Name == c.FieldName)?.Visible ?? false);
            }
            // Every column's visibility follows its field's Visible flag, and a column with no
            // matching field is hidden. SingleOrDefault throws if two fields share a name.
            gridView.Columns.ForEach(c =>
                c.Visible = displayFields.SingleOrDefault(f => f.Name == c.FieldName)?.Visible ?? false);

            if (CustomSortModePlaceNullValuesAtBottom)
            {
                gridView.CustomColumnSort += (sender, args) =>
                {
                    // Handled must be true for the grid to use Result instead of its own
                    // comparison. Values are compared as strings, and text that parses as a number
                    // is ordered by numeric value.
                    args.Handled = true;
                    // Passing true places nulls last. For example, when sorted ascending, the
                    // values 12, null and 5 come out as 5, 12, null.
                    args.Result =
                        CustomNullCompare(args.Value1?.ToString(), args.Value2?.ToString(), true);
                };
            }
            // Runs after the display settings, because tab navigation depends on the final
            // AllowFocus state of the columns.
            ManageTabKeys(gridView);
            
            // Removing the handler before adding it keeps exactly one DoCustomRowCellEdit
            // subscription per view, however often the view is configured.
            gridView.CustomRowCellEdit -= DoCustomRowCellEdit;
            gridView.CustomRowCellEdit += DoCustomRowCellEdit;
        }

        /// <summary>
        /// With the flag set, nulls sort after everything else, and two nulls compare equal.
        /// Non-null values that parse as numbers are ordered by value and come before the others,
        /// which are ordered by invariant-culture text. For example, "9" comes before "10", and
        /// "abc" vs "abd" goes to String.Compare.
        /// </summary>
        static int CustomNullCompare(string value1, string value2, bool nullValuesAtTheBottom)
        {
            if ((value1 == null) && (value2 == null))
            {
                return 0;
            }
            if (value1 == null)
            {
                // With the flag false, nulls go first instead.
                return nullValuesAtTheBottom ? 1 : -1;
            }
            if (value2 == null)
            {
                return nullValuesAtTheBottom ? -1 : 1;
            }
            // decimal.TryParse uses the current culture, so whether text such as "1,5" counts as a
            // number depends on that culture. For example, "9" against "abc" gives -1 because only
            // the first is numeric, and "10" against "9" compares 10 with 9 and gives 1.
            bool isNumber1 = decimal.TryParse(value1, out decimal number1), isNumber2 = decimal.TryParse(value2, out decimal number2);
            if (isNumber1 || isNumber2)
            {
                return isNumber1 && isNumber2 ? number1.CompareTo(number2) : isNumber1 ? -1 : 1;
            }
            return String.Compare(value1, value2, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Allows to set column display settings for given <see cref="GridView"/>.
        /// </summary>
        void SetColumnDisplaySettings(GridField field, GridColumn column)
        {
            if (column == null) return;
            // Each call builds a new editor, which replaces the column's previous one. A null item
            // leaves the column on the grid's default editor.
            column.ColumnEdit = CreateRepositoryItemFromGridField(field);
            
            column.Caption = field.ColumnHeader;
            // AllowEdit is always switched on, so editing is limited only through ReadOnly.
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.ReadOnly = field.ReadOnly;
            // AllowRemove controls both hiding and moving the column.
            column.OptionsColumn.AllowShowHide = field.AllowRemove;
            column.OptionsColumn.AllowMove = field.AllowRemove;
            column.OptionsColumn.FixedWidth = field.FixedWidth;

            // The customization form lists the column under Manufacturer instead of the header
            // text.
            column.CustomizationCaption = field.Manufacturer;
            column.OptionsColumn.ShowInCustomizationForm = field.ShowInCustomizationForm;

            if (!string.IsNullOrWhiteSpace(field.CustomDisplayFormatString))
            {
                column.DisplayFormat.FormatType = FormatType.Custom;
                column.DisplayFormat.FormatString = field.CustomDisplayFormatString;
            }
            // Read-only cells get the shared disabled color. Other cells are reset to Color.Empty,
            // which means the view's default appearance.
            column.AppearanceCell.BackColor = 
                column.OptionsColumn.ReadOnly ? GuiSupport.Appearance.ItemDisabledColor : Color.Empty;
            column.SortOrder = field.SortOrder;
            column.SortMode = field.SortMode;
            column.OptionsColumn.AllowSort = IsFieldAllowedToSort(field)
                ? DefaultBoolean.True
                : DefaultBoolean.False;
            // Grouping is only ever added here and never removed, so a column grouped earlier
            // stays grouped when its field later drops the flag.
            if (field.Group)
            {
                column.Group();
            }
            // Registers the field so that DoCustomRowCellEdit chooses its editor per row.
            if (field.HandleEditControlManually)
            {
                if (fManuallyEditControlFieldNames == null)
                {
                    fManuallyEditControlFieldNames = new HashSet<string>();
                }
                fManuallyEditControlFieldNames.Add(field.Name);
            }

            GridLayoutHelper.ApplyDefaultDisplaySettings(column);
        }

        /// <summary>
        /// Unlike SetColumnDisplaySettings, this leaves SortOrder, SortMode, grouping, FixedWidth
        /// and the editor type unchanged.
        /// </summary>
        void UpdateColumnDisplaySettings(GridField field, GridColumn column)
        {
            if (column == null) return;

            column.OptionsColumn.ReadOnly = field.ReadOnly;
            column.Caption = field.ColumnHeader;
            column.OptionsColumn.AllowShowHide = field.AllowRemove;
            column.OptionsColumn.AllowMove = field.AllowRemove;

            column.CustomizationCaption = field.Manufacturer;
            column.OptionsColumn.ShowInCustomizationForm = field.ShowInCustomizationForm;

            column.AppearanceCell.BackColor =
                column.OptionsColumn.ReadOnly ? GuiSupport.Appearance.ItemDisabledColor : Color.Empty;
            column.OptionsColumn.AllowSort = IsFieldAllowedToSort(field) ? 
                DefaultBoolean.True : DefaultBoolean.False;
            if (!string.IsNullOrWhiteSpace(field.CustomDisplayFormatString))
            {
                column.DisplayFormat.FormatType = FormatType.Custom;
                column.DisplayFormat.FormatString = field.CustomDisplayFormatString;
            }
            if (field.HandleEditControlManually)
            {
                if (fManuallyEditControlFieldNames == null)
                {
                    fManuallyEditControlFieldNames = new HashSet<string>();
                }
                fManuallyEditControlFieldNames.Add(field.Name);
            }
            // Only the existing editor's ReadOnly follows the field. The editor is not rebuilt
            // even if DisplayType has changed.
            if (column.ColumnEdit != null)
            {
                column.ColumnEdit.ReadOnly = field.ReadOnly;
            }
        }

        /// <summary>
        /// Wraps CreateRepositoryItem so that every item it builds reports edits through
        /// OnEditValueChanged. Returns null for display types that have no editor.
        /// </summary>
        public RepositoryItem CreateRepositoryItemFromGridField(GridField field)
        {
            RepositoryItem repositoryItem = CreateRepositoryItem(field);
            if (repositoryItem == null)
            {
                return null;
            }
            repositoryItem.EditValueChanged += EditValueChanged;
            // Check, radio and image editors return here, so the context image and ReadOnly below
            // are not applied to them. The Boolean editor gets its context image inside
            // CreateRepositoryItem instead.
            if (field.DisplayType == GridFieldDisplayFieldType.Boolean ||
                field.DisplayType == GridFieldDisplayFieldType.RadioEditControl ||
                field.DisplayType == GridFieldDisplayFieldType.BooleanImage ||
                field.DisplayType == GridFieldDisplayFieldType.Image)
            {
                return repositoryItem;
            }
            if (field.ContextImage != null)
            {
                // Context images reach only editors that derive from RepositoryItemTextEdit, which
                // includes button and popup based editors. All other editors ignore the field's
                // image.
                if (repositoryItem is RepositoryItemTextEdit textEdit)
                {
                    textEdit.ContextImage = field.ContextImage;
                    textEdit.ContextImageAlignment = field.ContextImageAlignment;
                }
            }
            // ReadOnly is only ever set to true here. A field that is not read-only leaves the
            // item's default.
            if (field.ReadOnly)
            {
                repositoryItem.ReadOnly = true;
            }
            return repositoryItem;
        }

        /// <summary>
        /// Builds a new editor for the field's DisplayType. Returns null for an EnumList field
        /// whose type is not an enum, and for any type without a case, such as AutoCompleteLookup.
        /// </summary>
        public RepositoryItem CreateRepositoryItem(GridField field)
        {
            switch (field.DisplayType)
            {
                case GridFieldDisplayFieldType.Boolean:
                    RepositoryItemFentavexCheckEdit booleanEdit = CreateBooleanControl(field);
                    if (field.ContextImage != null)
                    {
                        booleanEdit.ContextImage = field.ContextImage;
                        booleanEdit.ContextImageAlignment = field.ContextImageAlignment;
                    }
                    return booleanEdit;
                case GridFieldDisplayFieldType.RadioEditControl:
                    return CreateRadioEditControl();
                case GridFieldDisplayFieldType.BooleanImage:
                    return CreateBooleanImageControl();
                case GridFieldDisplayFieldType.Image:
                    return CreateImageControl();
                case GridFieldDisplayFieldType.Lookup:
                    RepositoryItemLookUpEdit lookUpEdit = CreateLookup(field.Lookup);
                    // Both lookup kinds send EditValueChanging to LookupValueChanging, which can
                    // cancel the change.
                    lookUpEdit.EditValueChanging += LookupValueChanging;
                    return lookUpEdit;
                case GridFieldDisplayFieldType.GridLookup:
                    RepositoryItemGridLookUpEdit gridLookUpEdit = CreateGridLookup(field.Lookup);
                    // The grid lookup and token editors carry the field name in Name.
                    gridLookUpEdit.Name = field.Name;
                    gridLookUpEdit.EditValueChanging += LookupValueChanging;
                    return gridLookUpEdit;
                case GridFieldDisplayFieldType.EnumList:
                    if (!field.FieldType.IsEnum)
                    {
                        return null;
                    }
                    return CreateEnumComboBox(field.FieldType);
                case GridFieldDisplayFieldType.Integer:
                    return CreateIntegerControl();
                case GridFieldDisplayFieldType.Double:
                    return CreateDoubleControl(field.Double);
                case GridFieldDisplayFieldType.DateTime:
                    return CreateDateTimeControl();
                case GridFieldDisplayFieldType.Date:
                    return CreateDateControl();
                case GridFieldDisplayFieldType.Memo:
                    return CreateMemoExControl();
                case GridFieldDisplayFieldType.MemoWithDropDown:
                    return CreateMemoExDropDownControl();
                case GridFieldDisplayFieldType.PopupControl:
                    return CreatePopupControl(field.PopupControl);
                case GridFieldDisplayFieldType.PopupForm:
                    return CreatePopupForm(field.CustomButtonEditClickEventHandler);
                case GridFieldDisplayFieldType.Password:
                    return CreatePasswordControl();
                case GridFieldDisplayFieldType.DeleteButtonEdit:
                    return CreateDeleteButtonEditControl(field.CustomButtonEditClickEventHandler);
                case GridFieldDisplayFieldType.EllipsisDelete:
                    return CreateEllipsisDeleteEditControl(field.CustomButtonEditClickEventHandler);
                case GridFieldDisplayFieldType.EllipsisDeleteWithoutEvent:
                    return CreateEllipsisDeleteEditControl();
                case GridFieldDisplayFieldType.KeyedValueSetLookupEllipsisDelete:
                    return CreateValueSetKeyLookUpEllipsisDeleteEditControl();
                case GridFieldDisplayFieldType.CheckedList:
                    return CreateCheckedComboBox(field.Lookup);
                case GridFieldDisplayFieldType.Text:
                    RepositoryItemTextEdit textEdit = CreateTextEditControl();
                    // In buffered mode with a 1000 ms delay, EditValueChanged fires once typing
                    // pauses for a second rather than on every keystroke. TextEditValueChanged
                    // and, through the wrapper, OnEditValueChanged both see this buffered event.
                    textEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                    textEdit.EditValueChangedDelay = 1000;
                    textEdit.EditValueChanged += TextEditValueChanged;
                    return textEdit;
                case GridFieldDisplayFieldType.Token:
                    RepositoryItemTokenEdit tokenEdit = CreateTokenEdit();
                    tokenEdit.Name = field.Name;
                    return tokenEdit;
                default:
                    return null;
            }
        }

        private void ManageTabKeys(GridView gridView)
        {
            // Tab moves between cells only when at least one column can take focus.
            // FocusLeaveOnTab lets Tab move on to the next control from the last cell.
            bool allowTabKeys = false;
            foreach (GridColumn column in gridView.Columns)
            {
                if (column.OptionsColumn.AllowFocus)
                {
                    allowTabKeys = true;
                    break;
                }
            }
            gridView.OptionsNavigation.UseTabKey = allowTabKeys;
            gridView.OptionsBehavior.FocusLeaveOnTab = true;
        }

        /// <summary>
        /// Lookup, EllipsisDelete, CheckedList and AutoCompleteLookup map to Object, which is the
        /// case DoCustomUnboundColumnData is meant to fill. Every type not listed, such as Double
        /// or DateTime, falls back to String.
        /// </summary>
        protected UnboundColumnType GetUnboundType(GridFieldDisplayFieldType displayType)
        {
            switch (displayType)
            {
                case GridFieldDisplayFieldType.Text:
                    return UnboundColumnType.String;
                case GridFieldDisplayFieldType.Integer:
                    return UnboundColumnType.Integer;
                case GridFieldDisplayFieldType.Boolean:
                    return UnboundColumnType.Boolean;
                case GridFieldDisplayFieldType.Lookup:
                case GridFieldDisplayFieldType.EllipsisDelete:
                case GridFieldDisplayFieldType.CheckedList:
                case GridFieldDisplayFieldType.AutoCompleteLookup:
                    return UnboundColumnType.Object;
                default:
                    return UnboundColumnType.String;
            }
        }

        void SetUnboundColumnEvent(ColumnView view)
        {
            // Removing the handler before adding it keeps a single subscription however often the
            // columns are rebuilt.
            view.CustomUnboundColumnData -= CustomUnboundColumnData;
            view.CustomUnboundColumnData += CustomUnboundColumnData;
        }

        void CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Rows without a data object are skipped, so subscribers never see a null Row.
            if (e.Row == null) return;
            DoCustomUnboundColumnData?.Invoke(sender, e);
        }

        public void ManageFieldCaptions(List<GridField> displayFields)
        {
            var gridView = fGridControl.MainView as GridView;
            if (gridView == null) return;
            foreach (var field in displayFields)
            {
                // Each field needs a column on the main view. Otherwise the indexer returns null
                // and setting Caption throws.
                gridView.Columns[field.Name].Caption = field.ColumnHeader;
            }
        }

        /// <summary>
        /// Rebuilds bands and columns from scratch on every call. Unlike InitGridView, it keeps no
        /// existing columns and does not restore the active filter.
        /// </summary>
        void InitBandedGridView(BandedGridView bandedView, object data, List<GridField> displayFields)
        {
            AddOrUpdateDisplayFields(bandedView, displayFields, false);
            // Gives the distinct non-null band captions in first-seen order. Blank names are
            // skipped when the bands are added.
            var bands = GetBands(displayFields);
            bandedView.Bands.Clear();
            // Without any band names, band headers, grouped columns and column headers are all
            // hidden.
            if (bands != null && bands.Count > 0)
            {
                foreach (string bandName in bands.Where(bandName => !string.IsNullOrWhiteSpace(bandName)))
                {
                    bandedView.Bands.AddBand(bandName);
                }
                bandedView.OptionsView.ShowBands = true;
                bandedView.OptionsView.ShowGroupedColumns = true;
                bandedView.OptionsView.ShowColumnHeaders = true;
                bandedView.OptionsCustomization.ShowBandsInCustomizationForm = true;
            }
            else
            {
                bandedView.OptionsView.ShowBands = false;
                bandedView.OptionsView.ShowGroupedColumns = false;
                bandedView.OptionsView.ShowColumnHeaders = false;
            }
            bandedView.OptionsPrint.PrintBandHeader = false;
            if (bandedView.GridControl != null)
            {
                // With AutoPopulateColumns off, binding does not create a column for every data
                // property, so the columns come only from displayFields. Here binding happens
                // before the columns are cleared and rebuilt.
                bandedView.OptionsBehavior.AutoPopulateColumns = false;
                bandedView.GridControl.DataSource = data;
                GridViewStoreLayoutHelper.SetGridViewLayoutStoreOptions(bandedView);
            }
            bandedView.Columns.Clear();
            if (displayFields != null)
            {
                bool unboundColumn = false;
                foreach (var field in displayFields)
                {
                    BandedGridColumn column = bandedView.Columns.AddField(field.Name);
                    column.Caption = field.ColumnHeader;
                    // A column whose band name matches no band, including a blank name, gets a
                    // null OwnerBand.
                    column.OwnerBand = GetBand(bandedView, field.Band);
                    column.Tag = field.Tag;
                    if (field.FieldType.IsEnum && field.FieldType.UnderlyingSystemType == typeof(UnboundColumnType))
                    {
                        unboundColumn = true;
                        column.UnboundType = GetUnboundType(field.DisplayType);
                    }
                }
                if (unboundColumn)
                {
                    SetUnboundColumnEvent(bandedView);
                }
                SetColumnsDisplay(bandedView, displayFields);
            }
            if (bandedView.RowCount > 0)
            {
                bandedView.MoveFirst();
                bandedView.SelectRow(0);
                // Focuses and selects the first row, then discards any uncommitted change on it,
                // so initial focus does not leave the row in an edited state.
                bandedView.CancelUpdateCurrentRow();
            }
            GridHelper.BestFitGridColumns(bandedView);
        }

        /// <summary>
        /// Linear search by caption. The first band with that caption is returned, or null if there
        /// is none.
        /// </summary>
        GridBand GetBand(BandedGridView bandedView, string bandName)
        {
            foreach (GridBand band in bandedView.Bands)
            {
                if (band.Caption == bandName)
                {
                    return band;
                }
            }
            return null;
        }

        List<string> GetBands(List<GridField> displayFields)
        {
            // Returns null, not an empty list, when displayFields is null.
            return displayFields != null ? 
                displayFields.Where(b => b.Band != null).Select(b => b.Band).Distinct().ToList() : null;
        }

        void InitGridView(GridView gridView, object data,
            List<GridField> displayFields, bool clearAllColumns)
        {
            if (gridView == null) return;
            AddOrUpdateDisplayFields(gridView, displayFields, false);
            // The filter is read before rebinding. It is put back only if it differs afterwards
            // and was not null to begin with.
            var activeFilterCriteria = gridView.ActiveFilterCriteria;
            try
            {
                gridView.BeginUpdate();
                // The view and its data controller are both locked, so the column changes and the
                // rebinding apply as one update.
                gridView.DataController.BeginUpdate();
                if (displayFields != null)
                {
                    // The kept columns are passed on so display setup skips them and they keep
                    // their editors and settings.
                    var preExistingColumns = BuildGridColumns(gridView, displayFields, clearAllColumns);
                    SetColumnsDisplay(gridView, displayFields, preExistingColumns);
                }
                if (gridView.GridControl != null)
                {
                    if (gridView.GridControl is FentavexGridControl concreteGridControl)
                    {
                        // The depth is the largest number of dot-separated parts in any field
                        // name. For example, Name and Customer.Address.City give 3.
                        concreteGridControl.DataSourcePropertyDepth = GetNestingDepth(displayFields);
                    }
                    gridView.OptionsBehavior.AutoPopulateColumns = false;
                    // Columns stretch to the control width only in lookup mode. The other modes
                    // keep their own column widths.
                    gridView.OptionsView.ColumnAutoWidth = 
                        fGridMode == GridMode.LookUpView;
                    gridView.GridControl.DataSource = data;
                    GridViewStoreLayoutHelper.SetGridViewLayoutStoreOptions(gridView);
                }
                if (gridView.RowCount > 0)
                {
                    gridView.MoveFirst();
                    gridView.SelectRow(0);
                    gridView.CancelUpdateCurrentRow();
                }
                if (gridView.ActiveFilterCriteria != activeFilterCriteria && activeFilterCriteria != null)
                {
                    gridView.ActiveFilterCriteria = activeFilterCriteria;
                }
                // When a real filter is active and columns were kept, the auto filter row cells
                // are refilled from that filter so they match it.
                if (gridView.ActiveFilter != null &&
                    !string.IsNullOrWhiteSpace(gridView.ActiveFilterString) &&
                    !gridView.ActiveFilter.IsEmpty &&
                    !clearAllColumns)
                {
                    gridView.GuessAutoFilterRowValuesFromFilter();
                }
            }
            catch (CriteriaCompilerException)
            {
                // do nothing
            }
            finally
            {
                // Also runs after a CriteriaCompilerException, which the catch above ignores. The
                // rest of the try is skipped in that case, but both locks are still released.
                gridView.EndUpdate();
                gridView.DataController.EndUpdate();
            }
        }

        private static int GetNestingDepth(IReadOnlyCollection<GridField> gridFields)
        {
            // Returns 0 for a null or empty field list.
            if (gridFields != null && gridFields.Any())
            {
                return gridFields.Select(x => x.Name).Max(x => x.Split('.').Length);
            }
            return 0;
        }

        void LookupValueChanging(object sender, ChangingEventArgs e)
        {
            // An in-place editor's Parent is the grid control. Any other sender, or a focused view
            // that is not a GridView, ends here.
            var gridView = (((sender as BaseEdit)?.Parent as GridControl)?.FocusedView as GridView);
            if (gridView == null) return;
            if (OnLookupValueXpoChanging != null)
            {
                var data = gridView.GetRow(gridView.FocusedRowHandle) as IFentavexBase;
                if (data != null)
                {
                    // The XPO handler wins when the row is IFentavexBase, and the DTO handler is
                    // then not consulted. A false result cancels the edit.
                    e.Cancel = !OnLookupValueXpoChanging(data, e.NewValue, e, gridView);
                    return;
                }
            }
            // Reached when there is no XPO handler or the row is not IFentavexBase. If neither
            // handler applies, the change goes through unchanged.
            if (OnLookupValueDtoChanging != null)
            {
                var data = gridView.GetRow(gridView.FocusedRowHandle) as IDtoDataSource;
                if (data != null)
                {
                    e.Cancel = !OnLookupValueDtoChanging(data, e, gridView);
                }
            }
        }

        void EditValueChanged(object sender, EventArgs e)
        {
            OnEditValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Fired when any value in text editor is changed. 
        /// </summary>
        void TextEditValueChanged(object sender, EventArgs eventArgs)
        {
            // Fires only for DTO rows in the focused GridView of a FentavexGridControl. The value
            // passed is the editor's own value, which may not yet have been posted to the row.
            if (!(sender is TextEdit textEdit) ||
                !(textEdit.Parent is FentavexGridControl parent) ||
                !(parent.FocusedView is GridView gridView)) return;
            var dto = gridView.GetRow(gridView.FocusedRowHandle) as IDtoDataSource;
            if (dto != null)
            {
                OnTextValueChanged?.Invoke(dto, textEdit.EditValue, gridView);
            }
        }

        protected override void PostEditorAndValidateChanges()
        {
            // Pushes the active cell editor's value of the main view into its row.
            fGridControl.MainView.PostEditor();
        }

        void DoCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var view = sender as GridView;
            if (view == null) return;
            var dataObject = view.GetRow(e.RowHandle);
            // Only fields registered as manual, on rows that have data, reach the per-row logic.
            // All other cells keep the column's editor.
            if (dataObject == null || !IsColumnHandledManually(e.Column))
            {
                return;
            }
            // The order matters. The internal handler sets the item first, external subscribers
            // may then replace it, and the host control sets the read-only state on the final
            // item. BaseUC must implement IGridViewUC, or the cast below throws for manual
            // columns.
            SetRepositoryItem(dataObject, e);
            CustomRowCellEdit?.Invoke(sender, e);
            ((IGridViewUC)BaseUC).SetRepositoryItemReadOnlyState(view, e.Column, e.RowHandle, e.RepositoryItem);
        }

        private void SetRepositoryItem(object dataObject, CustomRowCellEditEventArgs e)
        {
            switch (dataObject)
            {
                case IFentavexBase x:
                {
                    // For XPO rows the handler returns a GridField and a fresh editor is built
                    // from it; a null result keeps the column's editor. For DTO rows the handler
                    // is given e to change the item itself, and nothing is built here.
                    GridField field = OnGetXpoCellValueType?.Invoke(x, e);
                    if (field != null)
                    {
                        e.RepositoryItem = CreateRepositoryItemFromGridField(field);
                    }

                    break;
                }
                case IDtoDataSource x:
                    OnGetDtoCellValueType?.Invoke(x, e);
                    break;
            }
        }

        bool IsColumnHandledManually(GridColumn column)
        {
            // False until a field with HandleEditControlManually has been displayed.
            return fManuallyEditControlFieldNames != null && 
                   fManuallyEditControlFieldNames.Any(x => x == column.FieldName);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the grid control passed in at construction. DisplayFields holds the
                // caller's own list, so clearing it also empties that list for the caller.
                fGridControl?.Dispose();
                fGridControl = null;
                DisplayFields?.Clear();
                DetailDisplayFields?.Clear();
                fManuallyEditControlFieldNames?.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
