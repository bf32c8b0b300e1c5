/*
 * Exports and imports project products keyed by structure ID, building on the shared
 * project-product import/export base. GetDataObjectForExport writes one row per product from
 * base.ProjectProducts. It fills thirteen fixed columns and then lets the base add configuration
 * values. GetDisplayFields supplies the matching column list, followed by the base's own fields.
 * DoImport passes the edited table to ImportService.ImportByStructureId. EventName, EventLabel,
 * ImportType and ColumnExportKey identify this variant to the base class.
 */
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld;

internal class ImportExportStructureIdController : ImportExportProjectProductController
{
    /// <summary>
    /// Every project product passed in is kept; unlike the tag-ID variant, no filtering is applied.
    /// </summary>
    public ImportExportStructureIdController(IEnumerable<ProjectProduct> projectProducts, IEnumerable<TreeListColumn> configurationColumns)
        : base(projectProducts, configurationColumns)
    {
    }

    protected override string ColumnExportKey => ColumnNameStructureId;

    protected override string EventName()
    {
        return "Project Structure";
    }

    protected override string EventLabel => "by StructureID";

    protected override ImportProjectStructureType ImportType => ImportProjectStructureType.ByStructureId;

    protected override object GetDataObjectForExport()
    {
        DataTable table = CreateTableFromGridFields();
        foreach (ProjectProduct projectProduct in base.ProjectProducts)
        {
            // A missing product or product ID becomes an empty string, and so does a missing panel
            // name. The product name and the structure format name stay null when their source is
            // missing.
            string productId = projectProduct.Product?.Id ?? string.Empty;
            string panelName = projectProduct.Product?.Panel?.Name;
            if (panelName == null)
            {
                panelName = string.Empty;
            }

            string languageValue = projectProduct.ProductName?.LanguageValue;
            string productNameExtra = projectProduct.ProductNameExtra;
            // Tag is dereferenced without a null check, so each project product is expected to
            // carry a tag.
            string codeDescription = projectProduct.Tag.CodeDescription;
            string codeDescriptionExtra = projectProduct.Tag.CodeDescriptionExtra;
            string tagCode = projectProduct.Tag.Code;
            string tagStructureFormatName = projectProduct.Tag.TagStructureFormat?.Name;
            string tagId = projectProduct.Tag.Id;
            string structureId = projectProduct.StructureId;
            // The object ID is written as text to fill the RefId column.
            string refId = projectProduct.Oid.ToString();
            string externalRefId = projectProduct.ExternalRefId;
            DateTime? importDate = projectProduct.ImportDate;
            // The thirteen values must keep the order of the first thirteen fields in
            // GetDisplayFields, because DataRowCollection.Add assigns them to columns by position.
            DataRow row = table.Rows.Add(new object[13]
            {
                structureId, tagId, tagCode, codeDescription, codeDescriptionExtra, tagStructureFormatName, productId, languageValue, productNameExtra, panelName,
                refId, externalRefId, importDate
            });
            // Configuration values go into the columns after the fixed ones; those columns come
            // from base.GetDisplayFields, which is appended below.
            AddConfigurationValuesToDataTable(table, row, projectProduct);
        }

        return table;
    }

    protected override void DoImport(DataTable table, bool importEmptyValues)
    {
        // Forwards importEmptyValues together with the base's status-overview setting and its
        // CreateNotExistingPanelsEventHandler.
        ImportService.ImportByStructureId(table, importEmptyValues, ShowStatusOverviewBeforeImport, CreateNotExistingPanelsEventHandler);
    }

    protected override List<GridField> GetDisplayFields()
    {
        List<GridField> list = new List<GridField>
        {
            new GridField(typeof(string), "StructureId", ColumnNameStructureId, isKeyColumn: true),
            new GridField(typeof(string), "TagId", ColumnNameTagId, isKeyColumn: false),
            new GridField(typeof(string), "TagCode", ColumnNameTagCode, isKeyColumn: false),
            new GridField(typeof(string), "TagCodeDescription", ColumnNameTagCodeDescription, isKeyColumn: false),
            new GridField(typeof(string), "TagCodeDescriptionExtra", ColumnNameTagCodeDescriptionExtra, isKeyColumn: false),
            new GridField(typeof(string), "TagStructureFormat", ColumnNameTagStructureFormat, isKeyColumn: true),
            new GridField(typeof(string), "ProductId", ColumnNameProductId, isKeyColumn: false),
            new GridField(typeof(string), "ProductName", ColumnNameProductName, isKeyColumn: false),
            new GridField(typeof(string), "ProductNameExtra", ColumnNameProductNameExtra, isKeyColumn: false),
            new GridField(typeof(string), "Panel", ColumnNamePanel, isKeyColumn: false),
            new GridField(typeof(string), "RefId", ColumnNameRefId, isKeyColumn: true),
            new GridField(typeof(string), "ExternalRefId", ColumnNameExternalRefId, isKeyColumn: false),
            new GridField(typeof(string), "ImportDate", ColumnNameImportDate, isKeyColumn: true)
        };
        // Base fields are appended last so the fixed columns keep the positions 0 to 12 that the
        // export row relies on.
        list.AddRange(base.GetDisplayFields());
        return list;
    }
}
