/*
 * Exports and imports the numeric values of one numeric selection list through the shared
 * import/export form. Initialize must run first. It stores the list and a snapshot of its values.
 * GetDataObjectForExport turns that snapshot into a three-column table, and DoImport hands the
 * edited table, together with the list, to ImportService.ImportNumericValues. The default grid
 * sort and the export row layout both depend on the field names and the field order that
 * GetDisplayFields defines.
 */
using DevExpress.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using ExpressionHelpers = Fentavex.TypicalManager.Client.Utils.Reflection;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld;

internal class ImportExportSelectionListNumericValueController : ImportExportController, IImportExportSelectionListNumericValueController
{
    /// <summary>
    /// Holds the concrete list only when the argument to Initialize is an
    /// AttributeLookUpItemListNumeric. Any other implementation leaves it null, and DoImport passes
    /// it on as it is.
    /// </summary>
    private AttributeLookUpItemListNumeric fAttributeLookUpItemListNumeric;

    private ICollection<INumericAttributeLookUpItemValue> fNumericAttributeLookUpItemValueList;

    private readonly string fIdentifier;

    private readonly string fKey_Column_Name;

    private const int NumberOfNumericAttributeValueColumns = 3;

    public ImportExportSelectionListNumericValueController()
        : base(TmForms.ImportNumericValuesForm, true)
    {
        fIdentifier = "Gridheader_Identifier".Localize();
        fKey_Column_Name = "Gridheader_Value".Localize();
        FormTitle = "Caption_ImportNumericValues".Localize();
    }

    public void Initialize(IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric)
    {
        fAttributeLookUpItemListNumeric = attributeLookUpItemListNumeric as AttributeLookUpItemListNumeric;
        // ToList copies the current values into a new list, so later additions or removals on the
        // list are not seen by an export. A null argument leaves this field null.
        fNumericAttributeLookUpItemValueList = attributeLookUpItemListNumeric?.NumericAttributeLookUpItemValues.ToList();
    }

    internal override void ImportGrid_OnGetDefaultSorting(object sender, SortingEventArgs e)
    {
        e.ColumnSortings = new Dictionary<string, ColumnSortOrder>();
        // GetMemberName yields "Value", which is the field name GetDisplayFields gives the first
        // column, so the grid opens sorted by value, smallest first.
        e.ColumnSortings.Add(ExpressionHelpers.GetMemberName((AttributeLookUpItemValueNumeric x) => x.Value), ColumnSortOrder.Ascending);
    }

    protected override object GetDataObjectForExport()
    {
        DataTable table = CreateTableFromGridFields();
        foreach (INumericAttributeLookUpItemValue numericValue in fNumericAttributeLookUpItemValueList)
        {
            DataRow row = table.NewRow();
            // The order Value, Description, GlobalId must match the field order in
            // GetDisplayFields. The array length must equal the table's column count of three.
            row.ItemArray = new object[NumberOfNumericAttributeValueColumns] { numericValue.Value, numericValue.Description, numericValue.GlobalId };
            table.Rows.Add(row);
        }
        return table;
    }

    /// <summary>
    /// No key columns are checked for this import, and GetMandatoryRules returns an empty rule set to match.
    /// </summary>
    protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
    {
        return null;
    }

    protected override ImportMandatoryRulesDto GetMandatoryRules()
    {
        return new ImportMandatoryRulesDto();
    }

    protected override string EventName()
    {
        return "Numeric Values";
    }

    protected override void DoImport(DataTable table, bool importEmptyValues)
    {
        // The importEmptyValues argument is not forwarded. The service receives the table, the
        // base-class status-overview setting and the list stored by Initialize.
        ImportService.ImportNumericValues(table, ShowStatusOverviewBeforeImport, fAttributeLookUpItemListNumeric);
    }

    /// <summary>
    /// A new list with freshly localized headers is built on every access rather than cached.
    /// </summary>
    protected override List<GridField> GridFields => GetDisplayFields();

    protected override bool AllowImportEmptyValues => false;

    private List<GridField> GetDisplayFields()
    {
        return new List<GridField>
        {
            new GridField(typeof(double), "Value", fKey_Column_Name, false, ColumnSortOrder.None, GridFieldDisplayFieldType.TextEdit, true),
            new GridField(typeof(string), "Description", "Gridheader_Description".Localize(), false, ColumnSortOrder.None, GridFieldDisplayFieldType.TextEdit, true),
            new GridField(typeof(string), "GlobalId", fIdentifier, false, ColumnSortOrder.None, GridFieldDisplayFieldType.TextEdit, true)
        };
    }

    internal protected override string GetExportFileName()
    {
        return "CaptionManageSelectionLists".Localize();
    }

    protected override bool CancelBeforeExport()
    {
        return false;
    }

    protected override bool CancelBeforeImport()
    {
        return false;
    }
}
