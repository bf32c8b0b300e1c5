/*
 * Builds a DataSet for export to the CAD side. Both entry points walk the same root locations in
 * sequence order and flatten each into an ordered page list. The selection variant only filters
 * those lists, so the table order matches the full export. Generate turns each non-empty list into
 * one table whose fixed columns come first. AddPage then appends rows per page and adds variable
 * columns as it meets them. Values go in by column position, so the column order and the row
 * arrays must stay aligned.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Generators;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.Generators
{
    /// <summary>
    /// The CAD electrical data set of a project: one table per top location of the "AutoCAD" plug-in; for each page a
    /// "*PAGE*" row (GUID of the page), then a row per placed typical (template typical first) with its name, position,
    /// GUID, variable names and a <c>&lt;%name%&gt;</c> column per variable; the first row also holds the page's levels and name.
    /// </summary>
    public class ElectricalGeneratorAutoCad : IElectricalGeneratorAutoCad
    {
        /// <summary>
        /// Filled in this order from Level1 to Level6, then PageNumber. AddPage's levels array must
        /// keep the same seven entries in the same order.
        /// </summary>
        private static readonly string[] PageColumns = { "Functional assignment", "Higher-level function", "Installation site", "Mounting location", "Higher-level function number", "Document type", "Page name" };

        public DataSet GenerateAutoCadElectricalDataSet(Project project)
        {
            return Generate(project, TopLocations(project).Select(l => Pages(l).ToList()));
        }

        public DataSet GenerateAutoCadElectricalDataSetSelection(List<IEntityBase> selection, Project project)
        {
            // A selected location adds every page beneath it. A page selected both directly and
            // through its location is kept once.
            var pages = selection.OfType<TemplateElectrical>().Concat(selection.OfType<ElectricalLocation>().SelectMany(Pages)).Distinct().ToList();
            // Each location's pages keep their tree order and are only filtered by membership in
            // the selection.
            return Generate(project, TopLocations(project).Select(l => Pages(l).Where(pages.Contains).ToList()));
        }

        /// <summary>
        /// Root locations of the AutoCAD plug-in only. A location whose plug-in setting is null is
        /// excluded.
        /// </summary>
        private static IEnumerable<ElectricalLocation> TopLocations(Project project)
            => project.ElectricalLocations.Where(l => l.PluginModuleSetting?.Name == "AutoCAD" && l.TopLocation == null).OrderBy(l => l.SequenceNumber);

        /// <summary>
        /// Depth-first order: a location's own pages by sequence number, then each sub-location's
        /// pages in turn, recursively.
        /// </summary>
        private static IEnumerable<TemplateElectrical> Pages(ElectricalLocation location)
            => location.TemplateElectricals.OrderBy(p => p.SequenceNumber).Concat(location.SubLocations.OrderBy(l => l.SequenceNumber).SelectMany(Pages));

        private static DataSet Generate(Project project, IEnumerable<List<TemplateElectrical>> tables)
        {
            var dataSet = new DataSet();
            // Locations with no pages, or no selected pages, get no table, so table indexes need
            // not match location indexes.
            foreach (var pages in tables.Where(p => p.Count > 0))
            {
                var table = dataSet.Tables.Add();
                // Columns are named only, so they use the default string data type. Five fixed
                // columns plus seven page columns make twelve.
                foreach (var column in new[] { "TYPICAL", "X", "Y", "GUID", "VARIABLES" }.Concat(PageColumns))
                    table.Columns.Add(column);
                foreach (var page in pages)
                    AddPage(table, page);
            }
            return dataSet;
        }

        private static void AddPage(DataTable table, TemplateElectrical page)
        {
            // Positional values fill TYPICAL, X, Y and GUID. Every other column of the marker row
            // stays null.
            table.Rows.Add("*PAGE*", null, null, page.GlobalId);
            var location = page.ElectricalLocation;
            var levels = new object[] { location.Level1, location.Level2, location.Level3, location.Level4, location.Level5, location.Level6, page.PageNumber };
            // Template typicals first, because true sorts before false in descending order. Then
            // left to right by OffSetX.
            var typicals = page.SelectionTypicalElectricals.OrderByDescending(t => t.IsTemplateTypical).ThenBy(t => t.OffSetX).ToList();
            // A page with no typicals still gets one row: five leading cells plus seven level
            // values make the twelve positional cells.
            if (typicals.Count == 0)
                table.Rows.Add(new object[] { string.Empty, null, null, null, null }.Concat(levels).ToArray());
            foreach (var typical in typicals)
            {
                // Rows.Add returns the new row, so the code below can fill its named and variable
                // columns.
                var row = table.Rows.Add(typical.Name, typical.OffSetX, typical.OffSetY, typical.GlobalId);
                // A placed typical without a Typical gets no variables, so its VARIABLES cell
                // becomes an empty string.
                var variables = typical.Typical?.TypicalVariables.ToList() ?? new List<TypicalVariable>();
                // Example: variables A and B give "<%A%>;<%B%>".
                row["VARIABLES"] = string.Join(";", variables.Select(v => $"<%{v.Name}%>"));
                foreach (var variable in variables)
                {
                    // A variable's column is created the first time any row needs it. Earlier rows
                    // and rows without that variable keep null there.
                    var column = table.Columns[$"<%{variable.Name}%>"] ?? table.Columns.Add($"<%{variable.Name}%>");
                    row[column] = typical.GetVariableValue(variable);
                }
                // Only the first typical's row carries the page's levels and name.
                if (typical == typicals[0])
                    for (int i = 0; i < levels.Length; i++)
                        row[PageColumns[i]] = levels[i];
            }
        }
    }
}
