using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The hardware structure's import: the rows its export writes (StructureId, TagId, ProductId, ProductName,
    /// ProductNameExtra, Panel, in that order).
    /// </summary>
    internal sealed partial class ImportService
    {
        /// <summary>
        /// A row's StructureId names a hardware product of the project; its TagId and ProductNameExtra are written to it
        /// (an empty cell only when empty values are imported), the other cells are compared and shown. Rows whose
        /// StructureId names no hardware product are marked and left out; nothing is written unless afterValidation agrees.
        /// </summary>
        public void HardwareStructureImport(DataTable table, IProject project, bool importEmptyValues, Func<IImportMergeGuiPresentation, bool> afterValidation)
        {
            const int structureColumn = 0, tagColumn = 1, productColumn = 2, nameColumn = 3, extraColumn = 4, panelColumn = 5;
            var byStructureId = ((Project)project).HardwareProducts.Where(h => !string.IsNullOrEmpty(h.StructureId))
                .GroupBy(h => h.StructureId.Trim(), StringComparer.CurrentCultureIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.CurrentCultureIgnoreCase);
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var rows = new List<(HardwareProduct Target, string TagId, string Extra)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var key = CellText(row, structureColumn);
                if (!byStructureId.TryGetValue(key, out var target))
                {
                    SetCell(container, i, structureColumn, key, string.IsNullOrEmpty(key) ? ImportValueStatus.WrongValue : ImportValueStatus.Unknown,
                        MessageCatalog.Lookup(string.IsNullOrEmpty(key) ? "Error_ImportMandatoryValueMissing" : "Error_ImportKeyNotFound"));
                    continue;
                }
                SetCell(container, i, structureColumn, key, ImportValueStatus.OK);
                string Cell(int column, string current)
                {
                    var text = CellText(row, column);
                    var write = !string.IsNullOrEmpty(text) || importEmptyValues;
                    SetCell(container, i, column, text, write && text != (current ?? string.Empty) ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue);
                    return write ? text : current;
                }
                var tagId = Cell(tagColumn, target.Tag?.Id);
                Cell(productColumn, target.BusinessInstanceProduct?.Id);
                Cell(nameColumn, target.ProductName?.LanguageValue);
                var extra = Cell(extraColumn, target.ProductNameExtra);
                Cell(panelColumn, target.BusinessInstanceProduct?.Panel?.Name);
                rows.Add((target, tagId, extra));
            }
            Write(container, afterValidation, rows, r =>
            {
                if (r.Target.Tag != null)
                {
                    r.Target.Tag.Id = r.TagId;
                }
                r.Target.ProductNameExtra = r.Extra;
            });
        }
    }
}
