/*
 * Imports project-structure sheets in which each row names a product of the active project by one
 * of several keys; only the structure code and the extra product name are written back. ReadRow
 * turns each sheet row into an ImportRowProjectStructure, routing known columns to their
 * properties. Validate matches the key against a lookup built from the active project and marks
 * every cell. afterValidation and CreateNotExistingPanels must both agree before any product is
 * changed. The public overloads differ only in which row cell and product value form the key, and
 * in whether missing panels may be created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Events;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Project-structure import: one row a product, cells checked against the active project before anything is written.
    /// </summary>
    internal sealed partial class ImportService : IImportService
    {
        /// <summary>
        /// Column names are matched ignoring case; a column not listed here is kept among the row's
        /// unknown values.
        /// </summary>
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
        private readonly IPanelService panelService;

        public ImportService(IProjectService projectService, IPanelService panelService)
        {
            this.projectService = ArgumentGuard.CastAs(projectService, nameof(projectService));
            this.panelService = panelService;
        }

        /// <summary>
        /// A product without a tag has a null key and so never matches a tag id.
        /// </summary>
        public List<ImportRowProjectStructure> ImportByTagId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportTagId, p => p.Tag?.Id);

        public List<ImportRowProjectStructure> ImportByStructureId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportStructureId, p => p.StructureId);

        public List<ImportRowProjectStructure> ImportProjectStructure(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportExternalRefId, p => p.ExternalRefId);

        public List<ImportRowProjectStructure> ImportByTagId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportTagId, p => p.Tag?.Id, createNotExistingPanels);

        public List<ImportRowProjectStructure> ImportByStructureId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportStructureId, p => p.StructureId, createNotExistingPanels);

        public List<ImportRowProjectStructure> ImportProjectStructure(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportExternalRefId, p => p.ExternalRefId, createNotExistingPanels);

        /// <summary>
        /// Matches on RefId converted to a string, so a cell must hold the number as ToString
        /// writes it.
        /// </summary>
        public List<ImportRowProjectStructure> ProjectStructureImportOneRate(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels)
            => Import(table, importEmptyValues, afterValidation, r => r.ImportRefId, p => p.RefId.ToString(), createNotExistingPanels);

        /// <summary>
        /// The key cell is mandatory and must name a product of the active project; only rows whose key is OK are written.
        /// </summary>
        private List<ImportRowProjectStructure> Import(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation,
            Func<ImportRowProjectStructure, ImportElementBase> rowKey, Func<IProjectProduct, string> productKey, PanelCreationHandler createNotExistingPanels = null)
        {
            // Keys are trimmed and compared ignoring case in the current culture; products with a
            // blank key are left out, and when two products share a key the later one wins.
            var productsByKey = new Dictionary<string, IProjectProduct>(StringComparer.CurrentCultureIgnoreCase);
            foreach (var product in projectService.ActiveProject.ProjectProducts.Where(p => !string.IsNullOrWhiteSpace(productKey(p))))
            {
                productsByKey[productKey(product).Trim()] = product;
            }
            var rows = table.Rows.Cast<DataRow>().Select((row, index) => ReadRow(row, index)).ToList();
            // The closure holds the rows, key selector, lookup and flag; it is kept in the field
            // and run once here.
            fValidateRows = () => rows.ForEach(row => Validate(row, rowKey(row), productsByKey, importEmptyValues));
            fValidateRows();
            // Panels are only asked about once afterValidation agrees, and only for rows whose key
            // matched; a Cancel there stops all writing.
            if ((afterValidation == null || afterValidation(rows)) && CreateNotExistingPanels(rows.Where(r => rowKey(r)?.Status == ImportValueStatus.OK), createNotExistingPanels))
            {
                foreach (var row in rows.Where(r => rowKey(r)?.Status == ImportValueStatus.OK))
                {
                    // Only cells that Validate marked as changed are written, so unchanged or
                    // unmatched values leave the product as it is.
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

        /// <summary>
        /// Asks about the panel names of the rows that the active project has no panel of (case ignored); false when
        /// the answer is Cancel.
        /// </summary>
        private bool CreateNotExistingPanels(IEnumerable<ImportRowProjectStructure> rows, PanelCreationHandler createNotExistingPanels)
        {
            var project = projectService.ActiveProject;
            // Names are compared ignoring case, so two cells differing only in case count as one
            // name, and a name the project already has a location for, in any case, is not asked
            // about.
            var names = rows.Select(r => r.ImportPanel?.Value).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct(StringComparer.CurrentCultureIgnoreCase)
                .Where(n => !project.HardwareLocations.Any(p => string.Equals(p.Name, n, StringComparison.CurrentCultureIgnoreCase))).ToList();
            if (createNotExistingPanels == null || names.Count == 0)
            {
                return true;
            }
            var question = new CreateNotExistingPanelsEventArgs(names);
            createNotExistingPanels(this, question);
            // Yes creates every listed panel; No creates none but still lets the write go on.
            if (question.DecisionType == DecisionType.Yes)
            {
                names.ForEach(name => panelService.Create(project, name));
            }
            return question.DecisionType != DecisionType.Cancel;
        }

        private static ImportRowProjectStructure ReadRow(DataRow dataRow, int rowIndex)
        {
            var row = new ImportRowProjectStructure(rowIndex);
            // The import's own columns behind the sheet's are no values of the row.
            foreach (DataColumn column in dataRow.Table.Columns.Cast<DataColumn>().Where(c => !Utils.ExcelImporter.SystemColumnNames.Contains(c.ColumnName)))
            {
                // Each cell keeps its trimmed text, ordinal, row index and caption, so its status
                // can be shown at the right place.
                var element = new ImportElementBase(Convert.ToString(dataRow[column])?.Trim(), column.Ordinal, rowIndex) { ColumnName = column.Caption };
                // Matching uses ColumnName, while the element shows the Caption.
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
        /// The writable cells of a matched row are compared with the product, an empty one counting only with importEmptyValues.
        /// </summary>
        private static void Validate(ImportRowProjectStructure row, ImportElementBase key, Dictionary<string, IProjectProduct> productsByKey, bool importEmptyValues)
        {
            // Without a key column the row gets no status and is never written; an empty key is
            // marked as a missing mandatory value.
            if (key == null || key.IsEmpty)
            {
                key?.SetStatus(ImportValueStatus.WrongValue, MessageCatalog.Lookup("Error_ImportMandatoryValueMissing"));
                return;
            }
            if (!productsByKey.TryGetValue(key.Value, out var product))
            {
                key.SetStatus(ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                return;
            }
            row.ProjectProduct = product;
            key.SetStatus(ImportValueStatus.OK);
            Compare(row.ImportStructureCode, product.StructureCode, importEmptyValues);
            Compare(row.ImportProductNameExtra, product.ProductNameExtra, importEmptyValues);
            // Cells still Unknown after the comparisons, such as those of columns that are never
            // written, are marked OK once the row is matched.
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
            // An empty cell counts as a change only with importEmptyValues and a non-empty stored
            // value: with stored "A1", cell "" is a change only with the flag, "A1" is unchanged
            // and "A2" is changed.
            var changed = (element.IsEmpty ? importEmptyValues && !string.IsNullOrEmpty(current) : element.Value != current);
            element.SetStatus(changed ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue);
        }
    }
}
