/*
 * Builds a table of a project's electrical structure for one of two tools and writes it as a
 * workbook through the Excel exporter. Each interface entry point asks the location service for
 * that tool's locations in the active project. It then passes them, with the tree selection, to
 * Save. Save walks each location and, through Traverse, its sublocations, ordered by
 * SequenceNumber at every level, then each location's pages, then each page's typicals. It adds a
 * row per typical and adds a column for a variable name the first time that name appears.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// The EPLAN EEC-One and SEE Electrical tabs' generation: the electrical structure of the tool's locations in the active
    /// project (all pages, or those of the selected locations and pages and the selected typicals) as one workbook in the
    /// chosen folder, whose path is returned: a row per placed typical (template typical first, a page without any as one
    /// row) with its location's levels, the page number and template type, the typical's name and position and a column
    /// per variable with its value.
    /// </summary>
    internal sealed class ElectricalGeneratorStructureClient : IElectricalGeneratorEplanP8EecOne, IElectricalGeneratorSeeElectrical
    {
        /// <summary>
        /// These are resource keys of the fixed leading columns. Their order must match the
        /// positional values passed to Rows.Add in Save, and variable columns are appended after
        /// them.
        /// </summary>
        private static readonly string[] Columns = { "Gridheader_ElectricalLocationLevel1", "Gridheader_ElectricalLocationLevel2", "Gridheader_ElectricalLocationLevel3",
            "Gridheader_ElectricalLocationLevel4", "Gridheader_ElectricalLocationLevel5", "Gridheader_ElectricalLocationLevel6", "Gridheader_PageNumber",
            "Gridheader_TemplateType", "Gridheader_ElectricalTypicalName", "Gridheader_ElectricalTypicalXPosition", "Gridheader_ElectricalTypicalYPosition" };

        private readonly IProjectService fProjectService;
        private readonly IElectricalLocationService fElectricalLocationService;
        private readonly IExcelExporter fExcelExporter;

        public ElectricalGeneratorStructureClient(IProjectService projectService, IElectricalLocationService electricalLocationService, IExcelExporter excelExporter)
        {
            fProjectService = projectService;
            fElectricalLocationService = electricalLocationService;
            fExcelExporter = excelExporter;
        }

        /// <summary>
        /// Each tool takes its own location list from the service; the rest of the export is shared
        /// in Save.
        /// </summary>
        string IElectricalGeneratorEplanP8EecOne.SaveElectricalStructureFromMsTreeView(IList<IEntityBase> collection, bool generateSelection, string selectedPath)
            => Save(App.VendorNames.EplanP8EecOne, fElectricalLocationService.GetEecOneElectricalLocations(fProjectService.ActiveProject), collection, generateSelection, selectedPath);

        string IElectricalGeneratorSeeElectrical.SaveElectricalStructureFromMsTreeView(IList<IEntityBase> collection, bool generateSelection, string selectedPath)
            => Save(App.VendorNames.SeeElectricalName, fElectricalLocationService.GetSeeElectricalElectricalLocations(fProjectService.ActiveProject), collection, generateSelection, selectedPath);

        private string Save(string tool, IEnumerable<ElectricalLocation> locations, IList<IEntityBase> collection, bool generateSelection, string selectedPath)
        {
            // The table name becomes part of the file name, so a '/' in the tool name is replaced
            // with '-'. Otherwise it would act as a folder separator in the saved path.
            var table = new DataTable(tool.Replace('/', '-'));
            foreach (var column in Columns)
                table.Columns.Add(Resources.GetString(column));
            // The selection is widened to the locations below each selected location, plus the
            // selected items themselves. Selecting a location therefore makes its own pages and
            // those of its sublocations whole.
            var selected = collection.OfType<ElectricalLocation>().Traverse(l => l.SubLocations).Cast<IEntityBase>().Concat(collection).ToList();
            foreach (var location in locations.OrderBy(l => l.SequenceNumber).Traverse(l => l.SubLocations.OrderBy(s => s.SequenceNumber)))
                foreach (var page in location.TemplateElectricals.OrderBy(p => p.SequenceNumber))
                {
                    // A page is exported whole when nothing is filtered, or when its location or
                    // the page itself was selected. Otherwise only its selected typicals appear.
                    var whole = !generateSelection || selected.Contains(location) || selected.Contains(page);
                    // Template typicals come first, since true sorts before false in descending
                    // order, and the rest follow by OffSetX.
                    var typicals = page.SelectionTypicalElectricals.Where(t => whole || selected.Contains(t)).OrderByDescending(t => t.IsTemplateTypical).ThenBy(t => t.OffSetX).ToList();
                    // A whole page without typicals still gets one row, through a null typical, so
                    // the page is listed. A filtered page with no selected typical gets no row at
                    // all.
                    if (whole && typicals.Count == 0)
                        typicals.Add(null);
                    foreach (var typical in typicals)
                    {
                        // Values are positional against Columns: six levels, page number, template
                        // type name, then typical name and offsets. The typical's values are null
                        // for an empty page's row.
                        var row = table.Rows.Add(location.Level1, location.Level2, location.Level3, location.Level4, location.Level5, location.Level6, page.PageNumber,
                            page.TemplateTypeElectrical?.Name, typical?.Name, typical?.OffSetX, typical?.OffSetY);
                        // The DataColumnCollection indexer returns null for an unknown name, so
                        // the ?? adds the column on first use. Rows added earlier keep that cell
                        // empty (DBNull). Two variables with the same name in one typical write
                        // the same cell, and the later one wins.
                        foreach (var variable in typical?.TypicalVariables ?? Enumerable.Empty<TypicalVariable>())
                            row[table.Columns[variable.Name] ?? table.Columns.Add(variable.Name)] = typical.GetVariableValue(variable);
                    }
                }
            // For project P and tool name "A/B", this gives "P - A-B.xlsx" in the chosen folder.
            var fileName = Path.Combine(selectedPath, $"{fProjectService.ActiveProject.Name} - {table.TableName}.xlsx");
            fExcelExporter.ExportData(table, fileName);
            return fileName;
        }
    }
}
