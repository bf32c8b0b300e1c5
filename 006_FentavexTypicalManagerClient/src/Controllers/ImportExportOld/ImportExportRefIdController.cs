/*
 * Exports and imports project products keyed on the reference id, which is the product's Oid as
 * text. Export writes one row per project product: fixed values first, in the order of the fields
 * from GetDisplayFields, then the selected configuration values. Import passes the table to the
 * import service's one-rate import. It hands over the base class callbacks for the status overview
 * and for creating missing panels.
 */
using Ninject;
using DevExpress.XtraTreeList.Columns;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Collections.Generic;
using System.Data;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
   internal class ImportExportRefIdController : ImportExportProjectProductController
   {
      public ImportExportRefIdController(IEnumerable<ProjectProduct> projectProducts,
                                         IEnumerable<TreeListColumn> configurationColumns)
         : base(projectProducts, configurationColumns)
      {
      }

      protected override string ColumnExportKey => ColumnNameRefId;

      protected override string EventName()
      {
         return "Project Structure";
      }

      protected override string EventLabel => "by RefID";

      /// <summary>
      /// "One" is the import type that GetMandatoryRules maps to the RefId column.
      /// </summary>
      protected override ImportProjectStructureType ImportType => ImportProjectStructureType.One;

      /// <summary>
      /// The values passed to Rows.Add are positional and line up with the first thirteen fields of
      /// GetDisplayFields. Reordering either list without the other would put values under the
      /// wrong headers.
      /// </summary>
      protected override object GetDataObjectForExport()
      {
         var exportDataTable = CreateTableFromGridFields();

         foreach (var projectProduct in ProjectProducts)
         {
            var projectProductProduct = projectProduct.Product;

            // When the product is missing, its id and panel are exported as empty strings, while
            // the product name stays null.
            var productId = projectProductProduct?.Id ?? string.Empty;
            var productPanel = projectProductProduct?.Panel?.Name ?? string.Empty;
            var productName = projectProduct.ProductName?.LanguageValue;
            var productNameExtra = projectProduct.ProductNameExtra;
            var tagCodeDescription = projectProduct.Tag.CodeDescription;
            var tagCodeDescriptionExtra = projectProduct.Tag.CodeDescriptionExtra;
            var tagCode = projectProduct.Tag.Code;
            var tagStructureFormatName = projectProduct.Tag.TagStructureFormat?.Name;
            var tagId = projectProduct.Tag.Id;
            var structureId = projectProduct.StructureId;
            // The Oid text is the key that later imports match rows on.
            var refId = projectProduct.Oid.ToString();
            var externalRefId = projectProduct.ExternalRefId;
            var importDateTime = projectProduct.ImportDate;

            var row = exportDataTable.Rows.Add(refId, structureId, tagId, tagCode, tagCodeDescription, tagCodeDescriptionExtra, tagStructureFormatName, productId, productName, productNameExtra, productPanel, externalRefId, importDateTime);
            AddConfigurationValuesToDataTable(exportDataTable, row, projectProduct);
         }

         return exportDataTable;
      }

      /// <summary>
      /// importEmptyValues is passed through unchanged. The two callbacks let the service ask about
      /// creating panels and show the overview dialog before applying changes.
      /// </summary>
      protected override void DoImport(DataTable table, bool importEmptyValues)
      {
         ImportService.ProjectStructureImportOneRate(table, importEmptyValues, ShowStatusOverviewBeforeImport, CreateNotExistingPanelsEventHandler);
      }

      /// <summary>
      /// Only RefId, StructureId and ImportDate are visible by default. The configuration fields
      /// from the base class are added after the fixed ones.
      /// </summary>
      protected override List<GridField> GetDisplayFields()
      {
         var result = new List<GridField>
         {
            new GridField(typeof(string), "RefId", ColumnNameRefId, true),
            new GridField(typeof(string), "StructureId", ColumnNameStructureId, true),
            new GridField(typeof(string), "TagId", ColumnNameTagId, false),
            new GridField(typeof(string), "TagCode", ColumnNameTagCode, false),
            new GridField(typeof(string), "TagCodeDescription", ColumnNameTagCodeDescription, false),
            new GridField(typeof(string), "TagCodeDescriptionExtra", ColumnNameTagCodeDescriptionExtra, false),
            new GridField(typeof(string), "TagStructureFormat", ColumnNameTagStructureFormat, false),
            new GridField(typeof(string), "ProductId", ColumnNameProductId, false),
            new GridField(typeof(string), "ProductName", ColumnNameProductName, false),
            new GridField(typeof(string), "ProductNameExtra", ColumnNameProductNameExtra, false),
            new GridField(typeof(string), "Panel", ColumnNamePanel, false),
            new GridField(typeof(string), "ExternalRefId", ColumnNameExternalRefId, false),
            new GridField(typeof(string), "ImportDate", ColumnNameImportDate, true),
         };

         result.AddRange(base.GetDisplayFields());
         return result;
      }
   }
}
