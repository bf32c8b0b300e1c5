/*
 * Matches each row of an imported I/O panel sheet to an I/O module of the active project and
 * grades the row's panel name against that module and the project's panels. The mapped key columns
 * pick the module. Every key cell and the panel cell get a status in the container. Each row adds
 * one merge record that carries the module id and panel name for the later merge.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Checks an I/O panel sheet against the I/O modules of the active project, as the I/O panel screen reads them.
    /// </summary>
    internal sealed class IoPanelImportValidator : IImportMergeValidator<IIoPanelImportValidationContainer>
    {
        /// <summary>
        /// Key columns the sheet may carry, by wrapper property name, each paired with the module
        /// value it is compared against; mapped columns not listed here play no part in matching.
        /// </summary>
        private static readonly Dictionary<string, Func<IoPanelProductDto, string>> KeyFields = new Dictionary<string, Func<IoPanelProductDto, string>>
        {
            [nameof(IIoPanelProductWrapper.TagId)] = m => m.TagId,
            [nameof(IIoPanelProductWrapper.StructureId)] = m => m.StructureId,
            [nameof(IIoPanelProductWrapper.ModuleName)] = m => m.ModuleName,
            [nameof(IIoPanelProductWrapper.ModuleFunction)] = m => m.ModuleFunction,
        };

        private readonly IIoPanelService ioPanelService;
        private readonly IPanelService panelService;
        private readonly IProjectService projectService;

        public IoPanelImportValidator(IIoPanelService ioPanelService, IPanelService panelService, IProjectService projectService)
        {
            this.ioPanelService = ioPanelService;
            this.panelService = panelService;
            this.projectService = projectService;
        }

        /// <summary>
        /// A row names one I/O module by the key columns the sheet has (Tag Id, Structure Id, module name and function,
        /// case ignored); a row that names none is marked and left out. Its panel name must name a panel of the project;
        /// an empty one keeps the module's panel unless empty values are imported, which takes the module off its panel.
        /// </summary>
        public IIoPanelImportValidationContainer ValidateMerge(ImportingDataSourceAndRulesDto dataSourceAndRules, List<INameIndexMapping> columnMapping)
        {
            var table = dataSourceAndRules.DataSource;
            var container = new IoPanelImportValidationContainer(table.Rows.Count, table.Columns.Count);
            // Modules with no instance module id cannot be merged, so they are left out of
            // matching.
            var modules = ioPanelService.GetIoPanelStructure(projectService.ActiveProject.Oid).Where(m => m.InstanceModuleGlobalId != null).ToList();
            var panels = panelService.GetProjectPanels().Select(p => p.Name).ToList();
            var keys = columnMapping.Where(c => KeyFields.ContainsKey(c.Name)).ToList();
            // The panel name column must be mapped; First throws when it is missing.
            var panelColumn = columnMapping.First(c => c.Name == nameof(IIoPanelProductWrapper.PanelName)).Index;
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                // The first module whose every key value equals the trimmed cell text wins; a null
                // module value counts as empty, so it matches an empty cell.
                var module = modules.FirstOrDefault(m => keys.All(k => Same(KeyFields[k.Name](m), CellText(row, k.Index))));
                var merge = new ImportRowMergeIoPanelDto { InstanceModuleGlobalId = module?.InstanceModuleGlobalId, PanelName = CellText(row, panelColumn), PanelStatus = ImportValueStatus.None };
                container.ImportRowMerges.Add(merge);
                foreach (var key in keys)
                {
                    // Key cells are marked OK when a module was found, otherwise Unknown with the
                    // not-found message; the merge record was still added, with a null module id.
                    SetCell(container, i, key.Index, CellText(row, key.Index), module == null ? ImportValueStatus.Unknown : ImportValueStatus.OK,
                        module == null ? MessageCatalog.Lookup("Error_ImportKeyNotFound") : null);
                }
                if (module == null)
                {
                    continue;
                }
                // Example: for a module on panel "P1", cell "p1" is unchanged, cell "P2" (a
                // project panel) is changed and cell "X9" (no such panel) is a wrong value; an
                // empty cell is changed only when empty values are imported and the module has a
                // panel.
                var known = merge.PanelName.Length == 0 || panels.Any(p => Same(p, merge.PanelName));
                merge.PanelStatus = !known ? ImportValueStatus.WrongValue
                    : merge.PanelName.Length == 0 ? (dataSourceAndRules.ImportEmptyValues && !string.IsNullOrEmpty(module.PanelName) ? ImportValueStatus.ChangedValue : ImportValueStatus.UnChangedValue)
                    : Same(merge.PanelName, module.PanelName) ? ImportValueStatus.UnChangedValue : ImportValueStatus.ChangedValue;
                SetCell(container, i, panelColumn, merge.PanelName, merge.PanelStatus, known ? null : MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
            }
            return container;
        }

        /// <summary>
        /// Case is ignored under the current culture; a null first value is read as empty, while a
        /// null second value matches nothing, so a filled cell against a module with no panel
        /// counts as changed.
        /// </summary>
        private static bool Same(string a, string b) => string.Equals(a ?? string.Empty, b, StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Empty (DBNull) cells convert to an empty string, so the result is never null and
        /// surrounding blanks are dropped before any comparison.
        /// </summary>
        private static string CellText(DataRow row, int column) => Convert.ToString(row[column], CultureInfo.CurrentCulture).Trim();

        private static void SetCell(ImportContainer container, int row, int column, string value, ImportValueStatus status, string message = null)
            => container.SetCell(row, column, new ImportCellMergeResultDto { Value = value, Status = status, StatusMessage = message });
    }
}
