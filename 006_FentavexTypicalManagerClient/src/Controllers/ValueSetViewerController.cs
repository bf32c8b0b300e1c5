/*
 * Shows the attributes of one value set in a grid whose columns come from a DataTable describing
 * that value set's layout. A sequence number column comes first, followed by one unbound column
 * per data column. While building the columns, the controller records for each column name which
 * value-set attribute and manufacturer the column stands for. That map then serves the unbound
 * data handler that reads and writes cell values, the tooltip lookup for the hovered cell, and
 * GetAttributeFromColumn. The view is created on first request and reused until disposal, and
 * every successful refresh rebuilds the map and reconfigures the grid.
 */
using MultiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers;

using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using DevExpress.Data;
using Interface.BusinessLayer.Attribute;
using Interface.BusinessLayer.BusinessObject;
using Interface.BusinessLayer.Enum;
using Interfaces;
using UserControls.ToolTip;
using Utils;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;

internal partial class ValueSetViewerController : BaseController, IValueSetViewerController, IDisposable
{
    public ValueSetViewerController(IValueSetService valueSetService,
                                    IValueSetDataSourceProvider valueSetDataSourceProvider)
        : base(GuiView.Active)
    {
        // Maps grid field names to their column information; it is refilled by each refresh and
        // read by every attribute lookup.
        fColumnInformationDictionary = new Dictionary<string, ValueSetAttributeColumnInformation>();
        valueSetService.NotNull("IValueSetService");
        valueSetDataSourceProvider.NotNull("IValueSetDataSourceProvider");

        ValueSetService = valueSetService;
        ValueSetDataSourceProvider = valueSetDataSourceProvider;
    }

    IValueSetAttributeValuesUC IValueSetViewerController
        .GetValueSetAttributeValuesView()
    {
        // The view is built on first request only; later calls return the same instance until
        // Dispose sets the field back to null.
        return fValueSetUC ?? (fValueSetUC = CreateValueSetAttributeValuesView());
    }

    private IValueSetAttributeValuesUC CreateValueSetAttributeValuesView()
    {
        IValueSetAttributeValuesUC valueSetUc = UserControlBuilder.BuildValueSetAttributeValuesUC(GuiView.Active);

        valueSetUc.Caption = MultiLanguage.GetString("Caption_ValueSets");

        SetDelegates(valueSetUc);
        // Tooltips for value cells are resolved per hovered cell by
        // DoToolTipController_GetActiveObjectInfo.
        valueSetUc.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;

        return valueSetUc;
    }

    private void DoToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        GridControl selectedControl = e.SelectedControl as GridControl;

        if (selectedControl == null)
        {
            return;
        }

        ToolTipControlInfo toolTipControlInfo = null;

        try
        {
            // e.Info is left unchanged unless the mouse is over a row cell whose row is an
            // IValueSetAttribute.
            if (!(selectedControl.GetViewAt(e.ControlMousePosition) is GridView gridView))
            {
                return;
            }

            GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.HitTest != GridHitTest.RowCell)
            {
                return;
            }

            IValueSetAttribute valueSetAttribute = gridView.GetRow(hitInfo.RowHandle) as IValueSetAttribute;

            if (valueSetAttribute == null)
            {
                return;
            }

            // Columns that are not in the column map, such as SequenceNumber, yield a null
            // attribute, which is still passed on to the presenter.
            IAttributeBase attribute = GetAttribute(valueSetAttribute, hitInfo.Column.FieldName);

            // Row handle and field name together identify the hovered cell; for example, row 3 in
            // column X gives "3X".
            string cellInfo = hitInfo.RowHandle.ToString() + hitInfo.Column.FieldName;
            GuiToolTipPresenter guiToolTipPresenter = new GuiToolTipPresenter();
            e.Info = guiToolTipPresenter.GetToolTipControlInfo(cellInfo, attribute);
        }
        finally
        {
            if (toolTipControlInfo != null)
            {
                e.Info = toolTipControlInfo;
            }
        }
    }

    /// <summary>
    /// Public entry point to the same column-map lookup that the grid handlers use.
    /// </summary>
    public IAttributeBase GetAttributeFromColumn(IValueSetAttribute valueSetAttribute, string fieldName)
    {
        return GetAttribute(valueSetAttribute, fieldName);
    }

    private IAttributeBase GetAttribute(IValueSetAttribute valueSetAttr, string fieldName)
    {
        // Returns null for a null row or for a field name not recorded by the last refresh;
        // otherwise returns the row's attribute that matches the column's value-set attribute name
        // and manufacturer.
        if (valueSetAttr != null &&
            fColumnInformationDictionary.TryGetValue(fieldName,
                out ValueSetAttributeColumnInformation columnInformation))
        {
            return valueSetAttr.FindAttributeByManufacturer(
                columnInformation.ValueSetAttribute.Name,
                columnInformation.ManufacturerName);
        }

        return null;
    }

    void IValueSetViewerController
        .RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC)
    {
        // The overloads without a flag refresh read-only; this one also passes no value set, so
        // the grid is configured with an empty row list.
        RefreshValueSetAttributeValuesView(valueSetAttributeValueUC, null, true);
    }

    void IValueSetViewerController
        .RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
                                            IValueSet valueSet)
    {
        RefreshValueSetAttributeValuesView(valueSetAttributeValueUC, valueSet, true);
    }

    void IValueSetViewerController
        .RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
                                            IValueSet valueSet,
                                            bool readOnly)
    {
        RefreshValueSetAttributeValuesView(valueSetAttributeValueUC, valueSet, readOnly);
    }

    void IValueSetViewerController
        .RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
                                            IModuleBase moduleBase)
    {
        // A null module gives a null value set and therefore an empty row list, as in the overload
        // without a value set.
        RefreshValueSetAttributeValuesView(valueSetAttributeValueUC, moduleBase?.ValueSet, true);
    }

    private void RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
                                                    IValueSet valueSet,
                                                    bool readOnly)
    {
        // Without a grid controller there is nothing to configure, and the column map keeps its
        // current entries.
        if (valueSetAttributeValueUC?.GridController == null)
        {
            return;
        }

        DataTable settingsDataFormat = ValueSetDataSourceProvider.GetAttributeDataOfValueSet(valueSet);
        IEnumerable<IValueSetAttribute> valueSetAttributes =
            valueSet == null ? new List<IValueSetAttribute>() : ValueSetService.GetValueSetAttributesOf(valueSet);

        // A null result from the service leaves both the grid and the column map as they were.
        if (valueSetAttributes == null)
        {
            return;
        }

        // The map is cleared before GetDisplayFields refills it, so columns from a previous value
        // set no longer resolve to attributes.
        fColumnInformationDictionary.Clear();

        List<GridField> valuesSetGridFields = GetDisplayFields(settingsDataFormat, readOnly);

        // Removing before adding keeps repeated refreshes from stacking duplicate subscriptions of
        // the same handler.
        valueSetAttributeValueUC.GridController.DoCustomUnboundColumnData -= DoValueSetAttributeCustomUnboundColumnData;
        valueSetAttributeValueUC.GridController.DoCustomUnboundColumnData += DoValueSetAttributeCustomUnboundColumnData;

        valueSetAttributeValueUC.GridController.Configure(valueSetAttributes, valuesSetGridFields);
    }

    private List<GridField> GetDisplayFields(DataTable dataFormat, bool readOnly)
    {
        // The sequence number column always comes first and is sorted ascending; it is never
        // entered in the column map.
        List<GridField> gridFields = new List<GridField>
        {
            new(typeof(int),
                "SequenceNumber",
                MultiLanguage.GetString(
                    "Gridheader_SequenceNumber"),
                true,
                ColumnSortOrder.Ascending,
                false)
        };

        AttributeGridFieldHelper attributeHelper = new AttributeGridFieldHelper(null);

        foreach (DataColumn column in dataFormat.Columns)
        {
            // Each data column carries its ValueSetAttributeColumnInformation in
            // ExtendedProperties under its own column name.
            ValueSetAttributeColumnInformation columnInfo =
                (ValueSetAttributeColumnInformation)column.ExtendedProperties[column.ColumnName];
            ValueSetConfigType type = columnInfo.ValueSetType;

            attributeHelper.Attribute = columnInfo.ValueSetAttribute;

            // The helper returns an attribute-specific field when it can; otherwise a plain
            // unbound field is made from the column's name and caption.
            GridField attributeGridField = attributeHelper.GetGridFieldForAttribute();

            if (attributeGridField == null)
            {
                attributeGridField = new GridField(
                    typeof(UnboundColumnType),
                    column.ColumnName,
                    column.Caption,
                    readOnly,
                    ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Unbound,
                    true);
            }
            else
            {
                attributeGridField.ColumnHeader = column.Caption;
                attributeGridField.Name = column.ColumnName;
                attributeGridField.SortOrder = ColumnSortOrder.None;
                // Both branches end up as unbound fields, so cell values always pass through
                // DoValueSetAttributeCustomUnboundColumnData.
                attributeGridField.FieldType = typeof(UnboundColumnType);
                attributeGridField.ReadOnly = readOnly;
                attributeGridField.BestFit = true;
            }

            // Key columns cannot be removed from the grid.
            if (type == ValueSetConfigType.Key)
            {
                attributeGridField.AllowRemove = false;
            }

            attributeGridField.Manufacturer = columnInfo.ManufacturerName;
            attributeGridField.Band = GetBand(type, columnInfo.ManufacturerGroupName);
            attributeGridField.Visible = true;
            attributeGridField.Tag = columnInfo;

            // The indexer overwrites on a repeated column name, so the last column information for
            // a name wins.
            fColumnInformationDictionary[column.ColumnName] = columnInfo;

            gridFields.Add(attributeGridField);
        }

        return gridFields;
    }

    /// <summary>
    /// Groups columns into bands: Key columns go under "Key" and attribute columns under their
    /// manufacturer group name, so group "G" gives band "G". None and any other type go under
    /// "None".
    /// </summary>
    private string GetBand(ValueSetConfigType type, string manufacturerGroupName)
    {
        switch (type)
        {
            case ValueSetConfigType.None:
                return "None";

            case ValueSetConfigType.Key:
                return "Key";

            case ValueSetConfigType.Attribute:
                return manufacturerGroupName;

            default:
                return "None";
        }
    }

    /// <summary>
    /// Cell values are not stored in the grid; each read and write goes to the attribute found for
    /// the row and column.
    /// </summary>
    private void DoValueSetAttributeCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
        IAttributeBase attribute = GetAttribute(e.Row as IValueSetAttribute,
            e.Column.FieldName);

        // Writes to a cell that has no matching attribute are dropped.
        if (e.IsSetData)
        {
            if (attribute == null)
            {
                return;
            }

            ((IAttributeValue)attribute).ValueAsObject = e.Value;

            return;
        }

        if (e.IsGetData)
        {
            if (attribute == null)
            {
                e.Value = null;
            }
            else if (attribute is IAttributeLookUp)
            {
                e.Value = ((IAttributeValue)attribute).ValueAsObject;
            }
            else if (attribute is IAttributeSelect)
            {
                // Select attributes show a bool only when IsBoolean accepts the original value;
                // any other value shows as empty.
                if (((IAttributeValue)attribute).ValueOriginal.IsBoolean())
                {
                    e.Value = Convert.ToBoolean(((IAttributeValue)attribute).ValueOriginal);
                }
                else
                {
                    e.Value = null;
                }
            }
            else
            {
                // Other attributes show ValueOriginal, whereas look-ups above show ValueAsObject.
                e.Value = ((IAttributeValue)attribute).ValueOriginal;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // After base disposal the view is disposed and unset, so a later
        // GetValueSetAttributeValuesView builds a new one; the column map is also emptied.
        base.Dispose(disposing);

        if (disposing)
        {
            fValueSetUC?.Dispose();
            fValueSetUC = null;

            fColumnInformationDictionary?.Clear();
        }
    }
}
