/*
 * Imports attribute values for the engineering screens: each row is tied to a project product by
 * its reference id in column 0, then to the product or to one of its shown modules, whose
 * attributes are matched to the columns by caption. Cells are marked as changed or unchanged in an
 * import container, and the changed values are passed to Write with an action that stores them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The engineering screens' attribute import.
    /// </summary>
    internal sealed partial class ImportService
    {
        public void ImportEngineering(DataTable table, bool importEmptyValues, ModuleType moduleType, AttributeFilter attributeFilter, Project activeProject,
            IEnumerable<(Guid instanceProductGlobalId, Guid? moduleGlobalId)> moduleIds, Func<IImportMergeGuiPresentation, bool> afterValidation, bool allRows)
        {
            const int refIdColumn = 0;
            // Listed once because it is searched for every product and every row.
            var ids = moduleIds.ToList();
            // Only products that exist and, unless allRows, appear among the given ids; keyed by
            // reference id in invariant culture, so two selected products with the same RefId make
            // ToDictionary throw.
            var products = activeProject.ProjectProducts
                .Where(p => p.Product != null && (allRows || ids.Any(i => i.instanceProductGlobalId == p.Product.GlobalId)))
                .ToDictionary(p => p.RefId.ToString(CultureInfo.InvariantCulture));
            // Without a filter this is null and every column is tried; with one, only columns
            // whose caption is a filter attribute's name are.
            var filterNames = attributeFilter?.AttributeFilterLinks.Select(l => l.Attribute?.Name).ToList();
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var changes = new List<(IAttributeBase Attribute, string Value)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var key = CellText(row, refIdColumn);
                var target = products.TryGetValue(key, out var product) ? GetEngineeringTarget(activeProject, product.Product, moduleType, ids, row) : null;
                if (target == null)
                {
                    // Only the key cell is marked for a row without a target; its other cells stay
                    // unmarked.
                    SetCell(container, i, refIdColumn, key, ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                    continue;
                }
                SetCell(container, i, refIdColumn, key, ImportValueStatus.OK);
                foreach (DataColumn column in table.Columns)
                {
                    var attribute = column.Ordinal == refIdColumn || (filterNames != null && !filterNames.Contains(column.Caption))
                        ? null : target.Attributes.FirstOrDefault(a => a.Name == column.Caption);
                    if (attribute == null)
                    {
                        continue;
                    }
                    var text = CellText(row, column.Ordinal);
                    // An empty cell counts as a change only when empty values are imported and the
                    // stored text is not empty; otherwise any difference from ValueAsText counts.
                    // Stored 5 with cell 6 changes; stored 5 with an empty cell changes only under
                    // importEmptyValues.
                    var changed = string.IsNullOrEmpty(text) ? importEmptyValues && !string.IsNullOrEmpty(attribute.ValueAsText) : text != attribute.ValueAsText;
                    SetCell(container, i, column.Ordinal, text, changed ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue);
                    if (changed)
                    {
                        changes.Add((attribute, text));
                    }
                }
            }
            // An empty value is stored as null rather than as an empty string.
            Write(container, afterValidation, changes, c => c.Attribute.ValueAsObject = string.IsNullOrEmpty(c.Value) ? null : c.Value);
        }

        /// <summary>
        /// A product row writes to the product itself; a module row to the product's shown module whose name stands in the row.
        /// </summary>
        private static IModuleBase GetEngineeringTarget(Project project, IProduct product, ModuleType moduleType,
            IEnumerable<(Guid instanceProductGlobalId, Guid? moduleGlobalId)> ids, DataRow row)
        {
            if (moduleType == ModuleType.Product)
            {
                return product;
            }
            // Every cell of the row, trimmed, in current culture, so the module's name may stand
            // in any column; a DBNull cell gives an empty string.
            var cells = row.ItemArray.Select(c => Convert.ToString(c, CultureInfo.CurrentCulture).Trim()).ToList();
            // Modules are loaded by global id from the project's session one at a time, lazily, so
            // the search stops at the first whose name is among the cells; none gives null.
            return ids.Where(i => i.instanceProductGlobalId == product.GlobalId && i.moduleGlobalId.HasValue)
                .Select(i => project.Session.FindObject<ModuleBase>(CriteriaOperator.Parse("GlobalId = ?", i.moduleGlobalId.Value)))
                .FirstOrDefault(m => m != null && cells.Contains(m.Name));
        }
    }
}
