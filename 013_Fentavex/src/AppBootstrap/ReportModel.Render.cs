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
    /// projects with their specifications, and its attribute definitions, each narrowed by the report's filter string of
    /// that table. Columns named like a property of the object (spaces left out) take its value.
    /// </summary>
    internal partial class ReportModel : ReportServiceBase
    {
        private readonly InternalService _moduleDataService;
        private readonly ReportDataService _reportDataService;

        public ICompanyStandard CompanyStandard => CompanyStandard2;

        /// <summary>
        /// The objects of the last data member, for a parameter's lookup.
        /// </summary>
        public IEnumerable<object> LoadReportData(List<string> fieldNames, ReportDataSet dataSet, IEnumerable<Guid> ids, Dictionary<string, string> parameters)
        {
            var standard = CompanyStandard as CompanyStandard;
            if (standard == null || fieldNames.Count == 0)
                return Enumerable.Empty<object>();
            return GetSources(fieldNames.Last(), standard, parameters).SelectMany(x => x.Value);
        }

        public void RenderReport(List<string> fieldNames, ReportDataSet dataSet, IEnumerable<Guid> ids, Dictionary<string, string> parameters)
        {
            var standard = CompanyStandard as CompanyStandard;
            if (standard == null)
                return;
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
            filters.TryGetValue(tableName, out var filter);
            switch (tableName)
            {
                case "CompanyStandard":
                    yield return Pair(Guid.Empty, new[] { standard });
                    break;
                case "Projects":
                    yield return Pair(standard.GlobalId, string.IsNullOrEmpty(filter) ? standard.Projects : Fentavex.TypicalManager.DevExpressComponent.Utils.ReportQueryExtensions.Where(standard.Projects, filter));
                    break;
                case "Project specifications":
                    foreach (var project in standard.Projects)
                        yield return Pair(project.GlobalId, string.IsNullOrEmpty(filter)
                            ? _reportDataService.GetAllProjectSpecifications(project)
                            : _reportDataService.GetProjectSpecificationsByFiltersStringInProject(filter, project));
                    break;
                case "Attributes":
                    yield return Pair(standard.GlobalId, string.IsNullOrEmpty(filter)
                        ? _reportDataService.GetAllAttributeDefinitionsInCompanyStandard(standard)
                        : _reportDataService.GetAttributeByFilterStringInCompanyStandard(filter, standard));
                    break;
            }
        }

        private static KeyValuePair<Guid, IEnumerable<object>> Pair(Guid parentId, IEnumerable<object> items) =>
            new KeyValuePair<Guid, IEnumerable<object>>(parentId, items.ToList());

        private static void AddRow(ReportDataSet dataSet, string tableName, Guid parentId, object item)
        {
            var relation = dataSet.Relations.Contains(tableName) ? dataSet.Relations[tableName] : null;
            var table = relation?.ChildTable ?? dataSet.Tables[tableName];
            var id = ((FentavexBase)item).GetGlobalId();
            if (table == null || table.Columns.Contains("Id") && table.Select($"Id = '{id}'").Any())
                return;
            var row = table.NewRow();
            foreach (DataColumn column in table.Columns)
            {
                var value = item.GetType().GetProperty(column.ColumnName.Replace(" ", string.Empty))?.GetValue(item);
                if (value != null && (column.DataType == typeof(string) || column.DataType.IsInstanceOfType(value)))
                    row[column] = column.DataType == typeof(string) ? value.ToString() : value;
            }
            row[relation == null ? "Id" : relation.ChildColumns[0].ColumnName] = relation == null ? id : parentId;
            if (relation != null && table.Columns.Contains("Id"))
                row["Id"] = id;
            table.Rows.Add(row);
        }
    }
}
