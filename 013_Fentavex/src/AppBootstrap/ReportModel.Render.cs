/*
 * Fills a report data set for a company standard. RenderReport walks the requested table names;
 * GetSources turns each name into groups of business objects, each keyed by the id of its parent
 * row; AddRow copies each object into a row by matching column names to property names. Filters
 * from the parameters dictionary, keyed by table name, narrow a table through the report data
 * service, and an absent or empty filter takes every object. LoadReportData reuses GetSources to
 * return the objects of the last requested table without touching the data set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.DevExpressComponent.Service;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace AppBootstrap
{
    /// <summary>
    /// Fills the report's data set from the company standard of the module data service: the company standard, its
    /// projects with their specifications, and its library's attribute definitions, groups, filters, languages, selection
    /// lists, I/O types and document types, each narrowed by the report's filter string of that table. Columns named like a property of the object (spaces left out) take its value.
    /// </summary>
    internal partial class ReportModel : ReportServiceBase
    {
        private readonly InternalService _moduleDataService;
        /// <summary>
        /// Every table query goes through this service, in both its unfiltered and its
        /// filter-string form.
        /// </summary>
        private readonly ReportDataService _reportDataService;

        /// <summary>
        /// The objects of the last data member, for a parameter's lookup.
        /// </summary>
        public IEnumerable<object> LoadReportData(List<string> fieldNames, ReportDataSet dataSet, IEnumerable<Guid> ids, Dictionary<string, string> parameters)
        {
            var standard = CompanyStandard as CompanyStandard;
            // Only the last field name counts, and the groups of all its parents are flattened
            // into one sequence.
            if (standard == null || fieldNames.Count == 0)
                return Enumerable.Empty<object>();
            return GetSources(fieldNames.Last(), standard, parameters).SelectMany(x => x.Value);
        }

        public void RenderReport(List<string> fieldNames, ReportDataSet dataSet, IEnumerable<Guid> ids, Dictionary<string, string> parameters)
        {
            var standard = CompanyStandard as CompanyStandard;
            if (standard == null)
                return;
            // Prepend followed by Distinct puts CompanyStandard first and only once: [Projects,
            // CompanyStandard] becomes [CompanyStandard, Projects]. The root row is therefore
            // added before any child rows keyed to its id.
            foreach (var tableName in fieldNames.Prepend("CompanyStandard").Distinct())
                foreach (var parentAndItems in GetSources(tableName, standard, parameters))
                    foreach (var item in parentAndItems.Value)
                        AddRow(dataSet, tableName, parentAndItems.Key, item);
        }

        /// <summary>
        /// The objects of a table, by the id of the parent row they hang under.
        /// </summary>
        private IEnumerable<KeyValuePair<Guid, IEnumerable<object>>> GetSources(string tableName, CompanyStandard standard, Dictionary<string, string> filters)
        {
            // A missing key leaves filter null, which Select treats like an empty filter. As an
            // iterator, this body runs only when the caller enumerates the result.
            filters.TryGetValue(tableName, out var filter);
            var data = _reportDataService;
            switch (tableName)
            {
                case "CompanyStandard":
                    // The root row has no parent, so Guid.Empty is used as its parent id.
                    yield return Pair(Guid.Empty, new[] { standard });
                    break;
                case "Library":
                    // Library rows are built from the standard itself and hung under the
                    // standard's own id.
                    yield return Pair(standard.GlobalId, new[] { standard });
                    break;
                case "Projects":
                    yield return Pair(standard.GlobalId, Select(filter, () => standard.Projects, f => Fentavex.TypicalManager.DevExpressComponent.Utils.ReportQueryExtensions.Where(standard.Projects, f)));
                    break;
                case "Project specifications":
                    // One group per project, so each specification is keyed to its own project's
                    // id, and the filter is applied within each project separately.
                    foreach (var project in standard.Projects)
                        yield return Pair(project.GlobalId, Select(filter, () => data.GetAllProjectSpecifications(project), f => data.GetProjectSpecificationsByFiltersStringInProject(f, project)));
                    break;
                default:
                    // A name found neither in the switch nor in the library map yields nothing, so
                    // that table stays empty.
                    if (LibraryTables(standard).TryGetValue(tableName, out var source))
                        yield return Pair(standard.GlobalId, Select(filter, source.All, source.Filtered));
                    break;
            }
        }

        /// <summary>
        /// The library's tables: all their objects, and those a filter string keeps.
        /// </summary>
        private Dictionary<string, (Func<IEnumerable<object>> All, Func<string, IEnumerable<object>> Filtered)> LibraryTables(CompanyStandard standard)
        {
            var data = _reportDataService;
            // A new map is built on every call. Keys match case-sensitively, and each lambda
            // captures the standard and runs its query only when Select calls it.
            return new Dictionary<string, (Func<IEnumerable<object>>, Func<string, IEnumerable<object>>)>
            {
                ["Attributes"] = (() => data.GetAllAttributeDefinitionsInCompanyStandard(standard), f => data.GetAttributeByFilterStringInCompanyStandard(f, standard)),
                ["Attribute groups"] = (() => data.GetAllAttributeGroupsInCompanyStandard(standard), f => data.GetAttributeGroupsByFilterStringInCompanyStandard(f, standard)),
                ["Attribute filters"] = (() => data.GetAllAttributeFiltersInCompanyStandard(standard), f => data.GetAttributeFiltersByFilterStringInCompanyStandard(f, standard)),
                ["Languages"] = (() => data.GetLanguagesByCompanyStandard(standard), f => data.GetLanguagesByFilterString(f, standard)),
                ["Selection lists"] = (() => data.GetAllAttributeLookUpItemList(standard), f => data.GetAllAttributeLookUpItemListByFilterString(f, standard)),
                ["IO types"] = (() => data.GetAllIoTypes(standard), f => data.GetIoTypesByFilterString(f, standard)),
                ["Document types"] = (() => data.GetAllDocumentTypes(standard), f => data.GetAllDocumentTypesByFilterString(f, standard)),
            };
        }

        private static IEnumerable<object> Select(string filter, Func<IEnumerable<object>> all, Func<string, IEnumerable<object>> filtered) =>
            string.IsNullOrEmpty(filter) ? all() : filtered(filter);

        /// <summary>
        /// ToList runs the query once, when the pair is made, so later enumerations of the group do
        /// not query again.
        /// </summary>
        private static KeyValuePair<Guid, IEnumerable<object>> Pair(Guid parentId, IEnumerable<object> items) =>
            new KeyValuePair<Guid, IEnumerable<object>>(parentId, items.ToList());

        private static void AddRow(ReportDataSet dataSet, string tableName, Guid parentId, object item)
        {
            // A relation named like the table marks that table as a child table; the relation's
            // first child column holds the parent id.
            var relation = dataSet.Relations.Contains(tableName) ? dataSet.Relations[tableName] : null;
            var table = relation?.ChildTable ?? dataSet.Tables[tableName];
            // The item must derive from FentavexBase, otherwise this cast throws
            // InvalidCastException.
            var id = ((FentavexBase)item).GetGlobalId();
            // Duplicates are skipped. A table with an Id column keeps one row per object id; a
            // table without one keeps one row per parent id in its link column. For example, a
            // project whose id was already added adds nothing.
            var key = table == null || table.Columns.Contains("Id") ? "Id" : relation.ChildColumns[0].ColumnName;
            if (table == null || table.Select($"[{key}] = '{(key == "Id" ? id : parentId)}'").Any())
                return;
            var row = table.NewRow();
            foreach (DataColumn column in table.Columns)
            {
                // The spaces are removed from the column name, so the column "Article number"
                // reads the property ArticleNumber. A missing property or a null value leaves the
                // cell unset.
                var value = item.GetType().GetProperty(column.ColumnName.Replace(" ", string.Empty))?.GetValue(item);
                // A string column takes any value as its ToString text. Any other column takes
                // only a value of a matching type, and a value of another type is skipped, not
                // converted.
                if (value != null && (column.DataType == typeof(string) || column.DataType.IsInstanceOfType(value)))
                    row[column] = column.DataType == typeof(string) ? value.ToString() : value;
            }
            // A top-level table links through Id = object id; a child table links through its
            // relation column = parent id.
            row[relation == null ? "Id" : relation.ChildColumns[0].ColumnName] = relation == null ? id : parentId;
            // A child table that also has an Id column gets the object id as well.
            if (relation != null && table.Columns.Contains("Id"))
                row["Id"] = id;
            table.Rows.Add(row);
        }
    }
}
