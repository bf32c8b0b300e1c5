/*
 * Checks a sheet of attribute values against the chosen modules of the active company standard
 * and, once the caller agrees, writes the changed values back. Each row is matched to a module
 * through FindRowModule, and its key cell is marked. Every other column whose caption names one of
 * that module's attributes, and passes the filter unless it is ignored, is compared with the
 * stored text. The checked cells go into an ImportContainer and the changes into a list; the
 * shared Write shows the container through afterValidation and then applies the changes one by
 * one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The library data screen's attribute import.
    /// </summary>
    internal sealed partial class ImportService
    {
        public void ImportAttributeValues(DataTable table, bool importEmptyValues, ModuleType moduleType, AttributeFilter attributeFilter,
            IEnumerable<Guid> moduleIds, Func<IImportMergeGuiPresentation, bool> afterValidation, bool ignoreFilter)
        {
            var ids = moduleIds.ToList();
            var company = (CompanyStandard)ServiceLocator.Resolve<ICompanyStandardRepository>().ActiveCompany;
            var modules = company.Modules.Where(m => ids.Contains(m.GlobalId)).ToList();
            // A null list, from ignoreFilter or a missing filter, lets every attribute column
            // through; otherwise only captions named by the filter's links are compared.
            var filterNames = ignoreFilter ? null : attributeFilter?.AttributeFilterLinks.Select(l => l.Attribute?.Name).ToList();
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var changes = new List<(IAttributeBase Attribute, string Value)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var (target, keyColumn) = FindRowModule(table, row, modules);
                var key = CellText(row, keyColumn);
                if (target == null)
                {
                    // With no module found the key column is 0, so the first cell carries the
                    // error and none of the row's values are checked or written.
                    SetCell(container, i, keyColumn, key, ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                    continue;
                }
                SetCell(container, i, keyColumn, key, ImportValueStatus.OK);
                foreach (DataColumn column in table.Columns)
                {
                    var attribute = column.Ordinal == keyColumn || (filterNames != null && !filterNames.Contains(column.Caption))
                        ? null : target.Attributes.FirstOrDefault(a => a.Name == column.Caption);
                    if (attribute == null)
                    {
                        continue;
                    }
                    var text = CellText(row, column.Ordinal);
                    // An empty cell counts as a change only with importEmptyValues and a non-empty
                    // stored value: stored "12" and cell "" is a change only when the flag is set,
                    // while cell "12" is unchanged.
                    var changed = string.IsNullOrEmpty(text) ? importEmptyValues && !string.IsNullOrEmpty(attribute.ValueAsText) : text != attribute.ValueAsText;
                    SetCell(container, i, column.Ordinal, text, changed ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue);
                    if (changed)
                    {
                        changes.Add((attribute, text));
                    }
                }
            }
            // An empty value clears the attribute by writing null rather than an empty string.
            Write(container, afterValidation, changes, c => c.Attribute.ValueAsObject = string.IsNullOrEmpty(c.Value) ? null : c.Value);
        }

        /// <summary>
        /// The first shown module whose name (a product's id, as the screen's export writes it) stands in a column of the
        /// row that is not an attribute's column, with that column; none (and the first column) when no cell names one.
        /// </summary>
        private static (ModuleBase Module, int Column) FindRowModule(DataTable table, DataRow row, IList<ModuleBase> modules)
        {
            foreach (DataColumn column in table.Columns)
            {
                var text = CellText(row, column.Ordinal);
                // The column-caption test keeps an attribute cell that happens to hold a module's
                // name from being taken as the row's key.
                var module = modules.FirstOrDefault(m => (m is Product product ? product.Id : m.Name) == text && m.Attributes.All(a => a.Name != column.Caption));
                if (module != null)
                {
                    return (module, column.Ordinal);
                }
            }
            return (null, 0);
        }
    }
}
