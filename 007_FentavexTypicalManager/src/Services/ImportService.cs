using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Project-structure import: one row a product, cells checked against the active project before anything is written.
    /// </summary>
    internal sealed class ImportService : IImportService
    {
        private static readonly Dictionary<string, Action<ImportRowProjectStructure, ImportElementBase>> KnownColumns =
            new Dictionary<string, Action<ImportRowProjectStructure, ImportElementBase>>(StringComparer.OrdinalIgnoreCase)
            {
                ["StructureId"] = (r, e) => r.ImportStructureId = e,
                ["StructureCode"] = (r, e) => r.ImportStructureCode = e,
                ["TagId"] = (r, e) => r.ImportTagId = e,
                ["TagCode"] = (r, e) => r.ImportTagCode = e,
                ["TagCodeDescription"] = (r, e) => r.ImportTagCodeDescription = e,
                ["TagCodeDescriptionExtra"] = (r, e) => r.ImportTagCodeDescriptionExtra = e,
                ["TagStructureFormat"] = (r, e) => r.ImportTagStructureFormat = e,
                ["ProductId"] = (r, e) => r.ImportProduct = e,
                ["ProductName"] = (r, e) => r.ImportProductName = e,
                ["ProductNameExtra"] = (r, e) => r.ImportProductNameExtra = e,
                ["RefId"] = (r, e) => r.ImportRefId = e,
                ["ExternalRefId"] = (r, e) => r.ImportExternalRefId = e,
                ["Panel"] = (r, e) => r.ImportPanel = e,
            };

        private readonly IProjectService projectService;

        public ImportService(IProjectService projectService)
        {
            this.projectService = ArgumentGuard.CastAs(projectService, nameof(projectService));
        }

        public List<ImportRowProjectStructure> ImportByTagId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation)
        {
            var project = projectService.ActiveProject;
            var productsByTag = new Dictionary<string, IProjectProduct>(StringComparer.CurrentCultureIgnoreCase);
            foreach (var product in project.ProjectProducts.Where(p => !string.IsNullOrWhiteSpace(p.Tag?.Id)))
            {
                productsByTag[product.Tag.Id.Trim()] = product;
            }
            var rows = table.Rows.Cast<DataRow>().Select((row, index) => ReadRow(row, index)).ToList();
            foreach (var row in rows)
            {
                Validate(row, productsByTag, importEmptyValues);
            }
            if (afterValidation == null || afterValidation(rows))
            {
                foreach (var row in rows.Where(r => r.ImportTagId?.Status == ImportValueStatus.OK))
                {
                    if (row.ImportStructureCode?.Status == ImportValueStatus.ChangedValue)
                    {
                        row.ProjectProduct.StructureCode = row.ImportStructureCode.Value;
                    }
                    if (row.ImportProductNameExtra?.Status == ImportValueStatus.ChangedValue)
                    {
                        row.ProjectProduct.ProductNameExtra = row.ImportProductNameExtra.Value;
                    }
                }
            }
            return rows;
        }

        private static ImportRowProjectStructure ReadRow(DataRow dataRow, int rowIndex)
        {
            var row = new ImportRowProjectStructure(rowIndex);
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                var element = new ImportElementBase(Convert.ToString(dataRow[column])?.Trim(), column.Ordinal, rowIndex) { ColumnName = column.Caption };
                if (KnownColumns.TryGetValue(column.ColumnName, out var assign))
                {
                    assign(row, element);
                }
                else
                {
                    row.ImportUnknownValues.Add(element);
                }
            }
            return row;
        }

        /// <summary>
        /// TagId is mandatory and must name a tag of the project; the writable cells are then compared with the product,
        /// an empty one counting only with importEmptyValues.
        /// </summary>
        private static void Validate(ImportRowProjectStructure row, Dictionary<string, IProjectProduct> productsByTag, bool importEmptyValues)
        {
            var tagId = row.ImportTagId;
            if (tagId == null || tagId.IsEmpty)
            {
                tagId?.SetStatus(ImportValueStatus.WrongValue, MessageCatalog.Lookup("Error_ImportMandatoryValueMissing"));
                return;
            }
            if (!productsByTag.TryGetValue(tagId.Value, out var product))
            {
                tagId.SetStatus(ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportTagIdNotFound"));
                return;
            }
            row.ProjectProduct = product;
            tagId.SetStatus(ImportValueStatus.OK);
            Compare(row.ImportStructureCode, product.StructureCode, importEmptyValues);
            Compare(row.ImportProductNameExtra, product.ProductNameExtra, importEmptyValues);
            foreach (var element in row.Elements.Where(e => e.Status == ImportValueStatus.Unknown))
            {
                element.SetStatus(ImportValueStatus.OK);
            }
        }

        private static void Compare(ImportElementBase element, string current, bool importEmptyValues)
        {
            if (element == null)
            {
                return;
            }
            var changed = (element.IsEmpty ? importEmptyValues && !string.IsNullOrEmpty(current) : element.Value != current);
            element.SetStatus(changed ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue);
        }
    }
}
