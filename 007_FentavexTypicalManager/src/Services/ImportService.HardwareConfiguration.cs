using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The hardware configuration's import: the rows its export writes, re-linking stations and units to hardware products.
    /// </summary>
    internal sealed partial class ImportService
    {
        /// <summary>
        /// A row names a station (panel name and station position) or a unit (and unit position) of the project. Its TagId
        /// names the project's hardware product the station or unit is linked to: another one re-links it, an empty cell
        /// unlinks it when empty values are imported. The ProductId shows that hardware product's product. Rows whose
        /// station, unit or tag is not found are marked and left out; nothing is written unless afterValidation agrees.
        /// </summary>
        public void ImportHardwareConfigurationValues(DataTable table, IProject project, IImportColumnsHardwareConfiguration columns, bool importEmptyValues,
            Func<IImportMergeGuiPresentation, bool> afterValidation)
        {
            int Column(string name) => table.Columns.Cast<DataColumn>().ToList().FindIndex(c => c.Caption == name || c.ColumnName == name);
            int panelColumn = Column(columns.FieldPanelName), stationColumn = Column(columns.FieldIoStationPosition),
                unitColumn = Column(columns.FieldIoUnitPosition), productColumn = Column(columns.FieldProductId), tagColumn = Column(columns.FieldTagId);
            var hardwareProducts = ((Project)project).HardwareProducts.Where(h => h.Tag?.Id != null).GroupBy(h => h.Tag.Id.Trim(), StringComparer.CurrentCultureIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.CurrentCultureIgnoreCase);
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var rows = new List<(IoModuleLibrary Module, HardwareProduct HardwareProduct)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var stationText = CellText(row, stationColumn);
                var unitText = CellText(row, unitColumn);
                if (string.IsNullOrEmpty(stationText))
                {
                    // A panel's own row carries only its name.
                    continue;
                }
                var station = ((Project)project).Panels.Where(p => p.Name == CellText(row, panelColumn)).SelectMany(p => p.IoStations)
                    .FirstOrDefault(s => s.Position.ToString() == stationText);
                var module = string.IsNullOrEmpty(unitText) ? station
                    : (IoModuleLibrary)station?.IoUnitBases.FirstOrDefault(u => ((IIoUnitBase)u).Position.ToString() == unitText);
                var keyColumn = string.IsNullOrEmpty(unitText) ? stationColumn : unitColumn;
                if (module == null)
                {
                    SetCell(container, i, keyColumn, string.IsNullOrEmpty(unitText) ? stationText : unitText, ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                    continue;
                }
                SetCell(container, i, keyColumn, string.IsNullOrEmpty(unitText) ? stationText : unitText, ImportValueStatus.OK);
                var tag = CellText(row, tagColumn);
                HardwareProduct hardwareProduct = null;
                if (!string.IsNullOrEmpty(tag) && !hardwareProducts.TryGetValue(tag, out hardwareProduct))
                {
                    SetCell(container, i, tagColumn, tag, ImportValueStatus.WrongValue, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                    continue;
                }
                if (string.IsNullOrEmpty(tag) && !importEmptyValues)
                {
                    hardwareProduct = module.HardwareProduct;
                }
                var changed = hardwareProduct != module.HardwareProduct;
                SetCell(container, i, tagColumn, tag, changed ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue);
                var productId = CellText(row, productColumn);
                SetCell(container, i, productColumn, productId, Compare(false, hardwareProduct?.BusinessInstanceProduct?.Id, productId));
                if (changed)
                {
                    rows.Add((module, hardwareProduct));
                }
            }
            var linker = ServiceLocator.Resolve<ILinkerService>();
            Write(container, afterValidation, rows, r =>
            {
                if (r.HardwareProduct == null)
                {
                    linker.UnLink(r.Module, r.Module.HardwareProduct);
                }
                else
                {
                    linker.Link(r.Module, r.HardwareProduct);
                }
            });
        }
    }
}
