/*
 * Shows a collection of attribute-relatable items in a read-only pivot grid and passes the user's
 * actions to the owner through internal events. Configure builds the grid fields from display
 * field descriptions and clears the data, and SetDataSource binds a new collection after
 * subscribers have seen it. Field header filters and the prefilter criteria are copied into each
 * other in both directions, and two flags stop each sync from starting the other. Column-area
 * value headers are drawn as vertical text and widened to fit. The grid layout is saved and
 * restored as one byte setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraPivotGrid;
using Fentavex.TypicalManager.Client.Components.FentavexPivotGrid;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using ResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class AttributeRelationPivotGridUC : EditableBaseUC
    {
        /// <summary>
        /// Number of text lines given to each column-area value header, applied after Configure and
        /// after a layout restore; it is also the divisor in the width estimate in
        /// BestFitColumnArea.
        /// </summary>
        private const int PIVOT_FIELD_LINE_COUNT = 9;

        /// <summary>
        /// These two flags are set while one direction of the filter sync runs, so the handler for
        /// the other direction, fired by those writes, returns at once instead of looping.
        /// </summary>
        private bool fIsFieldFilterChangedProcessed;
        private bool fIsPrefilterChangedProcessed;

        private System.ComponentModel.IContainer components;
        private FentavexPivotGrid pivotGridControl;

        #region Events

        /// <summary>
        /// Raised only when the right button is released over a data cell, not over a header, the
        /// header area or a field value; the sender is the grid.
        /// </summary>
        internal event System.Windows.Forms.MouseEventHandler OnDataCellRightMouseUp;
        /// <summary>
        /// Every field made by CreatePivotGridFields uses custom sort mode, so the subscriber sets
        /// the row order; it is not raised when either row index is negative.
        /// </summary>
        internal event PivotGridCustomFieldSortEventHandler OnCustomFieldSort;
        /// <summary>
        /// Raised by the default-sorting item that is put first in the context menu when the menu
        /// opens outside data cells.
        /// </summary>
        internal event EventHandler OnDefaultSorting;
        /// <summary>
        /// Raised inside SetDataSource before binding, with the incoming collection in the args.
        /// </summary>
        internal event EventHandler<DataSourceChangingEventArgs<IAttributeRelatable>> OnDataSourceChanging;

        #endregion Events

        #region Initialize methods

        public AttributeRelationPivotGridUC()
        {
            InitializeComponent();
            InitializePivot();
        }

        public AttributeRelationPivotGridUC(Position position) : base(position)
        {
            InitializeComponent();
            InitializePivot();
        }

        #endregion Initialize methods

        #region Properties

        /// <summary>
        /// Null whenever the grid's source is not an IList&lt;IAttributeRelatable&gt;, which
        /// includes when it is unbound.
        /// </summary>
        public IList<IAttributeRelatable> DataSource => pivotGridControl.DataSource as IList<IAttributeRelatable>;

        /// <summary>
        /// Binds whatever collection the event args hold after subscribers run, not the argument
        /// itself; the update pair in try/finally ends the grid update even if a subscriber throws.
        /// </summary>
        public void SetDataSource(IList<IAttributeRelatable> data)
        {
            // Passing the bound collection, or null while already unbound, returns here without
            // raising OnDataSourceChanging.
            if (Equals(pivotGridControl.DataSource, data)) return;

            pivotGridControl.BeginUpdate();
            try
            {
                DataSourceChangingEventArgs<IAttributeRelatable> eventArgs =
                        new DataSourceChangingEventArgs<IAttributeRelatable>(data);

                OnDataSourceChanging?.Invoke(this, eventArgs);
                pivotGridControl.DataSource = eventArgs.Collection;
            }
            finally
            {
                pivotGridControl.EndUpdate();
            }
        }

        public FentavexPivotGrid FentavexPivotGrid
        {
            get { return pivotGridControl; }
        }

        #endregion Properties

        /// <summary>
        /// Saved layouts leave out data settings and format rules, and columns added after a save
        /// are still kept on restore; the rest wires the grid events handled below.
        /// </summary>
        private void InitializePivot()
        {
            pivotGridControl.OptionsLayout.StoreDataSettings = false;
            pivotGridControl.OptionsLayout.StoreFormatRules = false;
            pivotGridControl.OptionsLayout.Columns.AddNewColumns = true;

            pivotGridControl.CustomDrawFieldValue += OnCustomDrawFieldValue;
            pivotGridControl.FieldFilterChanged += PivotGridControl_FieldFilterChanged;
            pivotGridControl.PrefilterCriteriaChanged += PivotGridControl_PrefilterCriteriaChanged;
            pivotGridControl.CustomFieldSort += PivotGridControl_CustomFieldSort;
            pivotGridControl.MouseUp += PivotGridControl_MouseUp;
            pivotGridControl.PopupMenuShowing += PivotGridControl_PopupMenuShowing;

            pivotGridControl.ShowingEditor += PivotGridControl_ShowingEditor;
        }

        #region Pivot Event handlers

        private void PivotGridControl_ShowingEditor(object sender, CancelPivotCellEditEventArgs e)
        {
            // Every in-place editor is cancelled, so no cell can be edited.
            e.Cancel = true;
        }

        #endregion Pivot Event handlers

        #region LayoutSettings

        /// <summary>
        /// The whole grid layout becomes one setting keyed by the form setting name, this control's
        /// name and the grid name; the result is null only when there is no grid.
        /// </summary>
        protected override List<LayoutSetting> GetControlLayoutSettingsToSave()
        {
            if (pivotGridControl == null) return null;
            List<LayoutSetting> list = new List<LayoutSetting>();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                pivotGridControl.SaveLayoutToStream(ms);
                LayoutSetting setting = new LayoutSetting(UserSettingFormName, Name, pivotGridControl.Name, ms.ToArray());
                list.Add(setting);
            }

            return list;
        }

        protected override bool RestoreLayoutSettings(LayoutSetting setting)
        {
            // Accepts only a non-empty setting whose name is the grid's name; any other returns
            // false and leaves the layout unchanged.
            if ((pivotGridControl == null) || (setting.SettingName != pivotGridControl.Name) || !setting.HasSetting)
                return false;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(setting.Layout))
            {
                pivotGridControl.RestoreLayoutFromStream(ms);
            }

            return true;
        }

        protected override void OnAfterRestoreLayoutSettings(List<LayoutSetting> layoutSettings)
        {
            // With no settings, or with one for this grid, the fixed line count and best fit are
            // applied again on top of the restored layout.
            if (
                (layoutSettings == null) ||
                layoutSettings.Exists(f => f.ControlName == pivotGridControl.Name)
                )
            {
                SetSizeColumnFields(PIVOT_FIELD_LINE_COUNT);
            }

            // Set after every restore, whatever the restored settings held.
            pivotGridControl.OptionsData.DataProcessingEngine = PivotDataProcessingEngine.Legacy;
        }

        #endregion

        #region FieldFilter methods

        private void PivotGridControl_FieldFilterChanged(object sender, PivotFieldEventArgs e)
        {
            // Skipped while the prefilter-to-field sync is writing field filters.
            if (fIsPrefilterChangedProcessed || !(sender is PivotGridControl pivot))
                return;

            try
            {
                pivot.BeginUpdate();
                fIsFieldFilterChangedProcessed = true;
                // The rebuilt criteria take effect only with the prefilter enabled, so it is
                // switched on after any header filter change.
                RestorePrefilterFromFieldFilters(pivot, e);
                if (!pivotGridControl.Prefilter.Enabled)
                    pivotGridControl.Prefilter.Enabled = true;
            }
            finally
            {
                pivot.EndUpdate();
                fIsFieldFilterChangedProcessed = false;
            }
        }

        private void PivotGridControl_PrefilterCriteriaChanged(object sender, EventArgs e)
        {
            // Skipped while the field-to-prefilter sync is writing the criteria.
            if (fIsFieldFilterChangedProcessed || !(sender is PivotGridControl pivot))
                return;

            try
            {
                pivot.BeginUpdate();
                fIsPrefilterChangedProcessed = true;
                RestoreFieldFiltersFromPrefilter(pivot);
            }
            finally
            {
                pivot.EndUpdate();
                fIsPrefilterChangedProcessed = false;
            }
        }

        /// <summary>
        /// Example: criteria [A] In (1,2) And [B] In ('x'), and field B now includes 'y' and 'z':
        /// B's In operator gets operands 'y','z' and A stays. If B's filter is empty, its operator
        /// is removed, and the criteria become null once no operand is left.
        /// </summary>
        private void RestorePrefilterFromFieldFilters(PivotGridControl pivot, PivotFieldEventArgs e)
        {
            CriteriaOperator criteria = pivot.Prefilter.Criteria;
            GroupOperator group = criteria as GroupOperator;
            // Criteria that are not a group are wrapped in a new And group, so the field condition
            // is added beside them.
            if (group == null)
            {
                group = new GroupOperator();
                if (criteria != null)
                    group.Operands.Add(criteria);
            }

            // An Or group becomes the single operand of a new And group, so the field condition is
            // ANDed with the whole Or expression and not added as one more alternative.
            if (group.OperatorType == GroupOperatorType.Or)
                group = new GroupOperator(group);

            // Only top-level In operators on the field's prefilter column match; other conditions
            // on that column stay and are combined with the new one.
            InOperator op = group.Operands.Find(item =>
                    (item as InOperator)?.LeftOperand is OperandProperty property && property.PropertyName == e.Field.PrefilterColumnName
                ) as InOperator;

            if (e.Field.FilterValues.IsEmpty)
            {
                if (op != null)
                    group.Operands.Remove(op);
            }
            else
            {
                if (op == null)
                {
                    op = new InOperator(new OperandProperty(e.Field.PrefilterColumnName));
                    group.Operands.Add(op);
                }

                op.Operands.Clear();
                foreach (object value in e.Field.FilterValues.ValuesIncluded)
                    op.Operands.Add(new OperandValue(value));
            }

            pivot.Prefilter.Criteria = ((group.Operands.Count > 0) ? group : null);
        }

        /// <summary>
        /// Fields named in prefilter In conditions get those values; every other filtered field is
        /// reset, an excluded-type filter by clearing it and an included-type filter by including
        /// all unique values. With the prefilter disabled no field counts as processed, so every
        /// field filter is reset.
        /// </summary>
        private void RestoreFieldFiltersFromPrefilter(PivotGridControl pivot)
        {
            List<PivotGridFieldBase> processedFields = new List<PivotGridFieldBase>();

            if (pivot.Prefilter.Enabled)
                GetFieldsAndValuesFromCriteria(pivot.Prefilter.Criteria, pivot, processedFields);

            foreach (PivotGridFieldBase field in pivot.Fields)
            {
                if (!processedFields.Contains(field) && field.FilterValues.HasFilter)
                {
                    if (field.FilterValues.FilterType == PivotFilterType.Excluded)
                        field.FilterValues.Clear();
                    else
                        field.FilterValues.ValuesIncluded = field.GetUniqueValues();
                }
            }
        }

        /// <summary>
        /// Recurses through nested groups whatever their type, so And and Or are treated alike;
        /// only In operators set field filters, and other operators are ignored.
        /// </summary>
        private void GetFieldsAndValuesFromCriteria(CriteriaOperator criteria, PivotGridControl pivot, List<PivotGridFieldBase> processedFields)
        {
            GroupOperator group = criteria as GroupOperator;
            if (group != null)
            {
                foreach (CriteriaOperator op in group.Operands)
                {
                    GetFieldsAndValuesFromCriteria(op, pivot, processedFields);
                }
            }
            else
            {
                InOperator op = criteria as InOperator;
                if (op != null)
                {
                    // Null when the left operand is not a property or names no field, and
                    // SetFieldFilter then skips it.
                    PivotGridFieldBase field = GetFieldFromCriteria(op.LeftOperand, pivot);
                    SetFieldFilter(field, op.Operands, processedFields);
                }
            }
        }

        private void SetFieldFilter(PivotGridFieldBase field, CriteriaOperatorCollection criteriaOperatorCollection, List<PivotGridFieldBase> processedFields)
        {
            if (field == null)
                return;

            field.FilterValues.ValuesIncluded = GetFieldValues(criteriaOperatorCollection);
            processedFields.Add(field);
        }

        private object[] GetFieldValues(CriteriaOperatorCollection criteriaOperatorCollection)
        {
            List<object> list = new List<object>();
            foreach (CriteriaOperator item in criteriaOperatorCollection)
            {
                OperandValue values = item as OperandValue;
                if (values != null)
                {
                    // Values whose object has a property named "value" (found ignoring case) are
                    // unwrapped through it; other values go through Convert.ChangeType to object.
                    System.ComponentModel.PropertyDescriptor valueProperty = 
                            System.ComponentModel.TypeDescriptor.GetProperties(values.Value).Find("value", true);
                    list.Add(valueProperty != null
                        ? valueProperty.GetValue(values.Value)
                        : Convert.ChangeType(values.Value, typeof(object)));
                }
            }

            return list.ToArray();
        }

        private PivotGridFieldBase GetFieldFromCriteria(CriteriaOperator criteria, PivotGridControl pivot)
        {
            if (!(criteria is OperandProperty)) { return null; }

            OperandProperty property = (OperandProperty)criteria;
            // Looks first through the collection's string indexer, then by field Name;
            // CreatePivotGridFields sets Name to "Field" plus the property name, so the two
            // lookups can differ.
            return pivot.Fields[property.PropertyName] ?? pivot.Fields.GetFieldByName(property.PropertyName);
        }

        #endregion FieldFilter methods

        #region Custom sorting

        private void PivotGridControl_CustomFieldSort(object sender, PivotGridCustomFieldSortEventArgs e)
        {
            if ((e.ListSourceRowIndex1 < 0) || (e.ListSourceRowIndex2 < 0))
                return;

            OnCustomFieldSort?.Invoke(this, e);
        }

        #endregion Custom sorting

        #region Column area fields

        /// <summary>
        /// The header background is drawn with an empty caption, then the caption is drawn at -90
        /// degrees inside the bounds inset by 5 px top and bottom; for example 120 px of height
        /// leaves 110 px for text. Handled stops the default drawing.
        /// </summary>
        private void OnCustomDrawFieldValue(object sender, PivotCustomDrawFieldValueEventArgs e)
        {
            if ((e.Field == null) || (e.Field.Area != PivotArea.ColumnArea))
                return;

            string content = e.Info.Caption;
            e.Info.Caption = string.Empty;
            e.Painter.DrawObject(e.Info);

            System.Drawing.Rectangle rotatedRect = new System.Drawing.Rectangle(e.Bounds.X, e.Bounds.Y + 5, e.Bounds.Width,
                e.Bounds.Height - 10);

            e.GraphicsCache.DrawVString(content, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.GraphicsCache),
                rotatedRect, e.Appearance.GetStringFormat(), -90);

            e.Handled = true;
        }

        #endregion Column area fields

        #region OnMouseUp

        private void PivotGridControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PivotGridHitInfo hitInfo = pivotGridControl.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if ((e.Button != System.Windows.Forms.MouseButtons.Right) || (hitInfo.HeaderField != null) ||
                (hitInfo.HeadersAreaInfo != null) || (hitInfo.ValueInfo != null) || (hitInfo.CellInfo == null))
            {
                return;
            }

            // A right-click on a cell outside the current selection moves focus to that cell,
            // while a click inside a multi-cell selection keeps it for the owner's action.
            var selectedCells = ((System.Collections.IEnumerable)pivotGridControl.Cells.MultiSelection.SelectedCells).Cast<System.Drawing.Point>().ToList();
            var cell = new System.Drawing.Point(hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex);
            if (!selectedCells.Contains(cell))
            {
                pivotGridControl.Cells.FocusedCell = cell;
            }

            OnDataCellRightMouseUp?.Invoke(sender, e);
        }

        private void PivotGridControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The default-sorting item is added only when the menu opens away from data cells.
            if (pivotGridControl.CalcHitInfo(e.Point).CellInfo != null)
                return;
            e.Menu?.Items.Insert(0, new DevExpress.Utils.Menu.DXMenuItem(ResourceHelper.GetString("DefaultSorting_Caption"), OnMenuItemDefaultSortingClick));
        }

        private void OnMenuItemDefaultSortingClick(object sender, EventArgs e)
        {
            OnDefaultSorting?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Configure

        /// <summary>
        /// Fields are replaced and the data cleared in one grid update; the line counts are applied
        /// after EndUpdate.
        /// </summary>
        internal void Configure(List<Utils.PivotGridField> displayFields)
        {
            try
            {
                pivotGridControl.BeginUpdate();

                pivotGridControl.Fields.Clear();

                CreatePivotGridFields(displayFields);

                // Going through SetDataSource lets OnDataSourceChanging subscribers see the
                // unbind, unless the grid was already unbound.
                SetDataSource(null);
            }
            finally
            {
                pivotGridControl.EndUpdate();
            }

            SetSizeColumnFields(PIVOT_FIELD_LINE_COUNT);
        }

        private void CreatePivotGridFields(List<Utils.PivotGridField> displayFields)
        {
            foreach (var field in displayFields)
            {
                var pivotGridField = pivotGridControl.Fields.Add();
                // Name carries a "Field" prefix, while FieldName binds the field to the item
                // property.
                pivotGridField.Name = "Field" + field.Name;
                pivotGridField.FieldName = field.Name;
                pivotGridField.Visible = field.Visible;
                pivotGridField.Caption = field.ColumnHeader;
                pivotGridField.Area = field.PivotArea;
                pivotGridField.AllowedAreas = field.PivotGridAllowedAreas;
                pivotGridField.Options.AllowDragInCustomizationForm = field.AllowMove ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                pivotGridField.Options.AllowDrag = field.AllowMove ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                pivotGridField.SortOrder = field.SortOrder;
                pivotGridField.Options.ReadOnly = field.ReadOnly;
                pivotGridField.SortMode = PivotSortMode.Custom;
                // UnboundType is set to Object only when the described type is exactly
                // UnboundColumnType.
                if (field.Type.IsEnum && field.Type == typeof(DevExpress.Data.UnboundColumnType))
                {
                    pivotGridField.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                }
                pivotGridField.FieldEdit = ComponentCreator.CreateTextEditControl();
            }
        }

        /// <summary>
        /// Height is a count of text lines, not pixels; word wrap is needed for the extra lines to
        /// be used.
        /// </summary>
        internal void SetSizeColumnFields(int height)
        {
            if (pivotGridControl == null) return;
            foreach (DevExpress.XtraPivotGrid.PivotGridField field in pivotGridControl.GetFieldsByArea(PivotArea.ColumnArea))
            {
                field.Appearance.Value.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                field.ColumnValueLineCount = height;
            }
            BestFitColumnArea();
        }

        /// <summary>
        /// After the grid's cell best-fit, a field is widened, never narrowed, to longest text
        /// length / line count × font size + 10. Example: longest value 36 characters, 9 lines,
        /// font 8.25 gives 36/9×8.25 = 33, plus 10 = 43 px.
        /// </summary>
        internal void BestFitColumnArea()
        {
            if (pivotGridControl == null) return;
            pivotGridControl.OptionsBehavior.BestFitMode = PivotGridBestFitMode.Cell;
            pivotGridControl.BestFitColumnArea();


            foreach (DevExpress.XtraPivotGrid.PivotGridField field in pivotGridControl.GetFieldsByArea(PivotArea.ColumnArea))
            {
                var attrs = field.GetVisibleValues();
                var width = (int)((double)GetMaxTextLength(attrs) / field.ColumnValueLineCount * pivotGridControl.Appearance.FieldValue.Font.Size) + 10;
                if (width > field.Width)
                {
                    field.Width = width;
                }
            }
        }

        private int GetMaxTextLength(List<object> attrs)
        {
            // Visible values are cast to string, so column-area fields are expected to hold
            // strings; an empty list gives length 0 from the empty seed, and on ties the earlier
            // value is kept.
            var list = attrs.Select(s => (string)s).ToList();
            return list.Aggregate("", (max, cur) => max.Length > cur.Length ? max : cur).Length;
        }

        #endregion

        /// <summary>
        /// Always reports a change, and saving always succeeds without storing anything here.
        /// </summary>
        protected override bool GetIsModified()
        {
            return true;
        }

        protected override bool DoSaveModifications()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the control with centered cell text, and all totals, grand totals, data
        /// headers and filter headers are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pivotGridControl = new FentavexPivotGrid();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.Appearance.Cell.Options.UseTextOptions = true;
            this.pivotGridControl.Appearance.Cell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pivotGridControl.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.pivotGridControl.Appearance.FocusedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pivotGridControl.Appearance.SelectedCell.Options.UseTextOptions = true;
            this.pivotGridControl.Appearance.SelectedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl.Margin = new System.Windows.Forms.Padding(0);
            this.pivotGridControl.Name = "pivotGridControl";
            this.pivotGridControl.OptionsSelection.EnableAppearanceFocusedCell = true;
            this.pivotGridControl.OptionsView.ShowColumnGrandTotalHeader = false;
            this.pivotGridControl.OptionsView.ShowColumnGrandTotals = false;
            this.pivotGridControl.OptionsView.ShowColumnTotals = false;
            this.pivotGridControl.OptionsView.ShowDataHeaders = false;
            this.pivotGridControl.OptionsView.ShowFilterHeaders = false;
            this.pivotGridControl.OptionsView.ShowFilterSeparatorBar = false;
            this.pivotGridControl.OptionsView.ShowRowGrandTotalHeader = false;
            this.pivotGridControl.OptionsView.ShowRowGrandTotals = false;
            this.pivotGridControl.OptionsView.ShowRowTotals = false;
            this.pivotGridControl.Size = new System.Drawing.Size(1182, 555);
            this.pivotGridControl.TabIndex = 0;
            // 
            // AttributeRelationPivotGridUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pivotGridControl);
            this.Name = "AttributeRelationPivotGridUC";
            this.Size = new System.Drawing.Size(1182, 555);
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
