/*
 * Exports and imports project products keyed by tag ID, building on the shared project-product
 * import/export base. Only products whose tag has a non-empty ID are handed to the base, so
 * products without a tag ID are never exported. GetDataObjectForExport writes fourteen fixed
 * columns per product and then lets the base add configuration values. This matches
 * GetDisplayFields, which lists the fixed fields before the base's fields. DoImport passes the
 * edited table to ImportService.ImportByTagId.
 */
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld;

internal class ImportExportTagIdController : ImportExportProjectProductController
{
    public ImportExportTagIdController(IEnumerable<ProjectProduct> projectProducts, IEnumerable<TreeListColumn> configurationColumns)
        : base(GetProductsWithTagId(projectProducts), configurationColumns)
    {
    }

    private static IEnumerable<ProjectProduct> GetProductsWithTagId(IEnumerable<ProjectProduct> projectProducts)
    {
        // Where is deferred, so the filter runs whenever the base enumerates the sequence. x.Tag
        // is dereferenced without a check, so each product must carry a tag.
        return projectProducts.Where((ProjectProduct x) => !string.IsNullOrEmpty(x.Tag.Id));
    }

    protected override string EventLabel => "by TagID";

    protected override ImportProjectStructureType ImportType => ImportProjectStructureType.ByTagId;

    protected override string ColumnExportKey => ColumnNameTagId;

    protected override object GetDataObjectForExport()
    {
        DataTable table = CreateTableFromGridFields();
        foreach (ProjectProduct projectProduct in base.ProjectProducts)
        {
            string tagId = projectProduct.Tag.Id;
            // A missing product or product ID becomes an empty string, and so does a missing panel
            // name. The product name and the structure format name stay null instead.
            string productId = projectProduct.Product?.Id ?? string.Empty;
            string panelName = projectProduct.Product?.Panel?.Name;
            if (panelName == null)
            {
                panelName = string.Empty;
            }

            string languageValue = projectProduct.ProductName?.LanguageValue;
            string productNameExtra = projectProduct.ProductNameExtra;
            string codeDescription = projectProduct.Tag.CodeDescription;
            string codeDescriptionExtra = projectProduct.Tag.CodeDescriptionExtra;
            string tagCode = projectProduct.Tag.Code;
            string tagStructureFormatName = projectProduct.Tag.TagStructureFormat?.Name;
            string structureId = projectProduct.StructureId;
            string structureCode = projectProduct.StructureCode;
            // The object ID is written as text for the RefId column.
            string refId = projectProduct.Oid.ToString();
            string externalRefId = projectProduct.ExternalRefId;
            DateTime? importDate = projectProduct.ImportDate;
            // The fourteen values must keep the order of the first fourteen fields in
            // GetDisplayFields, because DataRowCollection.Add maps them to columns by position.
            // This order differs from the structure-ID export: TagId comes first and StructureCode
            // is added.
            DataRow row = table.Rows.Add(new object[14]
            {
                tagId, productId, panelName, languageValue, productNameExtra, codeDescription, codeDescriptionExtra, tagCode, tagStructureFormatName, structureId,
                structureCode, refId, externalRefId, importDate
            });
            AddConfigurationValuesToDataTable(table, row, projectProduct);
        }

        return table;
    }

    protected override void DoImport(DataTable table, bool importEmptyValues)
    {
        // Forwards importEmptyValues together with the base's status-overview setting and its
        // CreateNotExistingPanelsEventHandler.
        ImportService.ImportByTagId(table, importEmptyValues, ShowStatusOverviewBeforeImport, CreateNotExistingPanelsEventHandler);
    }

    protected override List<GridField> GetDisplayFields()
    {
        List<GridField> list = new List<GridField>
        {
            new GridField(typeof(string), "TagId", ColumnNameTagId, isKeyColumn: true),
            new GridField(typeof(string), "ProductId", ColumnNameProductId, isKeyColumn: false),
            new GridField(typeof(string), "Panel", ColumnNamePanel, isKeyColumn: false),
            new GridField(typeof(string), "ProductName", ColumnNameProductName, isKeyColumn: false),
            new GridField(typeof(string), "ProductNameExtra", ColumnNameProductNameExtra, isKeyColumn: false),
            new GridField(typeof(string), "TagCodeDescription", ColumnNameTagCodeDescription, isKeyColumn: false),
            new GridField(typeof(string), "TagCodeDescriptionExtra", ColumnNameTagCodeDescriptionExtra, isKeyColumn: false),
            new GridField(typeof(string), "TagCode", ColumnNameTagCode, isKeyColumn: true),
            new GridField(typeof(string), "TagStructureCode", ColumnNameTagStructureFormat, isKeyColumn: false),
            new GridField(typeof(string), "StructureId", ColumnNameStructureId, isKeyColumn: true),
            new GridField(typeof(string), "StructureCode", ColumnNameStructureCode, isKeyColumn: false),
            new GridField(typeof(string), "RefId", ColumnNameRefId, isKeyColumn: true),
            new GridField(typeof(string), "ExternalRefId", ColumnNameExternalRefId, isKeyColumn: false),
            new GridField(typeof(string), "ImportDate", ColumnNameImportDate, isKeyColumn: true)
        };
        // Base fields come last so the fixed columns keep the positions 0 to 13 used by the export
        // row.
        list.AddRange(base.GetDisplayFields());
        return list;
    }

    protected override string EventName()
    {
        // Shares its event name with the structure-ID controller; EventLabel tells the two apart.
        return "Project Structure";
    }
}
