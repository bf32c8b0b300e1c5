/*
 * Sorts a report row into an attribute kind by the name of the table it comes from. The row itself
 * only decides the null case.
 */
using System;
using System.Data;
using Fentavex.TypicalManager.DevExpressComponent.Enums;
using Fentavex.TypicalManager.DevExpressComponent.Support;

namespace AppBootstrap
{
    public sealed partial class TableTypeSet
    {
        private static string Construct(TableType tableType)
        {
            return tableType.Name();
        }

        /// <summary>
        /// Products and modules give module attributes, a panel its specifications, a project its
        /// specifications and the company standard its attribute definitions.
        /// </summary>
        public ReportAttributeField.DataRowType ClassifyRow(DataRowView row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return ReportAttributeField.DataRowType.UnKnown;
            // This set is checked first, so a name in it counts as a module attribute even when it
            // also matches one of the later table names.
            if (_allSqlOnlyTableNames.Contains(fieldName))
                return ReportAttributeField.DataRowType.ModuleAttribute;
            if (IsTable(fieldName, TableType.Panels) || IsTable(fieldName, TableType.Panel))
                return ReportAttributeField.DataRowType.PanelAttribute;
            if (IsTable(fieldName, TableType.Projects))
                return ReportAttributeField.DataRowType.ProjectAttribute;
            if (IsTable(fieldName, TableType.CompanyStandard))
                return ReportAttributeField.DataRowType.DefinitionAttribute;
            // Any name that matches none of the checks above falls through to UnKnown.
            return ReportAttributeField.DataRowType.UnKnown;
        }

        private static bool IsTable(string fieldName, TableType tableType)
        {
            // The name comparison ignores letter case, so names that differ only in case are
            // treated as the same table.
            return string.Equals(fieldName, Construct(tableType), StringComparison.OrdinalIgnoreCase);
        }
    }
}
