/*
 * Exports and imports the project structure keyed on external reference ids. Only project products
 * that pass IsNotEmpty on their ExternalRefId reach the base controller. Export builds a table
 * from the grid fields and adds one row per product, after which the base helper appends
 * configuration values. Import hands the edited table to the project-structure import together
 * with the panel-creation handler.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

#pragma warning disable 1591

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal class ImportExportExternalRefIdController : ImportExportProjectProductController
    {
        /// <summary>
        /// The filter runs before the base constructor sees the products, so products without an
        /// external reference id are left out of both export and the base controller's list.
        /// </summary>
        public ImportExportExternalRefIdController(IEnumerable<ProjectProduct> projectProducts, IEnumerable<DevExpress.XtraTreeList.Columns.TreeListColumn> configurationColumns)
            : base(projectProducts.Where(p => Language.IsNotEmpty(p.ExternalRefId)), configurationColumns)
        {
        }

        protected override string ColumnExportKey => ColumnNameExternalRefId;

        protected override string EventName()
        { return "Project Structure"; }

        protected override string EventLabel => "by ExternalRefID";

        /// <summary>
        /// Tells the shared project-structure import to match rows on the external reference id.
        /// </summary>
        protected override ImportProjectStructureType ImportType => ImportProjectStructureType.ImportByExternalRefId;


        protected override object GetDataObjectForExport()
        {
            DataTable dataTable = CreateTableFromGridFields();

            foreach (ProjectProduct projectProduct in ProjectProducts)
            {
                // A missing product or panel becomes an empty string. A missing product name
                // leaves the cell null, while the tag is read without a null check.
                var product = projectProduct.Product;
                string productId = product?.Id ?? string.Empty;
                string mounting = product?.Panel?.Name ?? string.Empty;
                string productName = projectProduct.ProductName?.LanguageValue;
                string productNameExtra = projectProduct.ProductNameExtra;

                string tagCodeDescription = projectProduct.Tag.CodeDescription;
                string tagCodeDescriptionExtra = projectProduct.Tag.CodeDescriptionExtra;
                string tagCode = projectProduct.Tag.Code;
                string tagStructureFormat = projectProduct.Tag.TagStructureFormat?.Name;
                string tagId = projectProduct.Tag.Id;

                string structureId = projectProduct.StructureId;
                string refId = projectProduct.Oid.ToString();

                string externalRefId = projectProduct.ExternalRefId;
                System.DateTime? importDate = projectProduct.ImportDate;

                // The values are positional and follow the order of the thirteen fields declared
                // first in GetDisplayFields. Reordering one list without the other would shift
                // data into the wrong columns. Configuration columns follow those thirteen and are
                // filled by the next call.
                DataRow dataRow = dataTable.Rows.Add(externalRefId, refId, structureId,
                                 tagId, tagCode,
                                 tagCodeDescription, tagCodeDescriptionExtra, tagStructureFormat,
                                 productId, productName, productNameExtra, mounting, importDate);

                AddConfigurationValuesToDataTable(dataTable, dataRow, projectProduct);
            }

            return dataTable;
        }

        protected override void DoImport(DataTable table, bool importEmptyValues)
        {
            ImportService.ImportProjectStructure(table, importEmptyValues, ShowStatusOverviewBeforeImport, CreateNotExistingPanelsEventHandler);
        }

        /// <summary>
        /// Own columns come first, with the base class's configuration fields appended after them;
        /// the row layout in GetDataObjectForExport depends on this order.
        /// </summary>
        protected override List<GridField> GetDisplayFields()
        {
            var displayfields = new List<GridField>
            {
                new GridField(typeof(string), "ExternalRefId", ColumnNameExternalRefId, true),
                new GridField(typeof(string), "RefId", ColumnNameRefId, true),
                new GridField(typeof(string), "StructureId", ColumnNameStructureId, false),
                new GridField(typeof(string), "TagId", ColumnNameTagId, false),
                new GridField(typeof(string), "TagCode", ColumnNameTagCode, false),
                new GridField(typeof(string), "TagCodeDescription", ColumnNameTagCodeDescription, false),
                new GridField(typeof(string), "TagCodeDescriptionExtra", ColumnNameTagCodeDescriptionExtra, false),
                new GridField(typeof(string), "TagStructureFormat", ColumnNameTagStructureFormat, false),
                new GridField(typeof(string), "ProductId", ColumnNameProductId, false),
                new GridField(typeof(string), "ProductName", ColumnNameProductName, false),
                new GridField(typeof(string), "ProductNameExtra", ColumnNameProductNameExtra, false),
                new GridField(typeof(string), "Panel", ColumnNamePanel, false),
                new GridField(typeof(string), "ImportDate", ColumnNameImportDate, true),
            };

            displayfields.AddRange(base.GetDisplayFields());
            return displayfields;
        }
    }
}
