/*
 * Collects the filter expressions set on a report and on its detail bands and turns them into one
 * filter string per table name. GetAllFilterStrings runs a fixed pipeline. First it gathers
 * filters per data member and joins them with OR, then it substitutes report parameter values as
 * quoted literals. Next it collapses each data-member path to its last segment, merging filters
 * that collide, and finally it hands the result to TypicalManagerReportMapper. Each local step
 * builds a new dictionary instead of changing its input.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    internal class ReportFilterHelper
    {
        internal static string GetDataTypeAsString(IModuleIo moduleIo)
        {
            // Yields an empty string when the module, channel, unit, format or the format
            // definition for the selected IO type is missing. The argument moduleIo.IoChannel is
            // evaluated only once IoFormat has been reached, so it is not null there.
            return moduleIo?.IoChannel?.IoUnit?.IoFormat?.GetIoFormatDefinition(moduleIo.IoChannel.SelectedIoType)?.IoDataType.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Parameters are substituted before paths are merged, so filters from different paths are
        /// compared by their final text.
        /// </summary>
        internal Dictionary<string, string> GetAllFilterStrings(TypicalManagerReport report)
        {
            TypicalManagerReportMapper mapper = new TypicalManagerReportMapper();
            Dictionary<string, string> filterDictionary = GetFilterStrings(report);
            filterDictionary = PlaceParameterValuesInFilterStrings(filterDictionary, report.Parameters);
            filterDictionary = GetTableNames(filterDictionary);
            filterDictionary = mapper.GetReMappedFilterStrings(filterDictionary);
            return filterDictionary;
        }

        private Dictionary<string, string> GetFilterStrings(TypicalManagerReport report)
        {
            Dictionary<string, List<string>> filterDictionary = new Dictionary<string, List<string>>();

            // The report's own filter is added only when it is set, whereas band filters are added
            // even when empty. An empty band filter later drops the filter for its whole data
            // member.
            if (!string.IsNullOrEmpty(report.FilterString))
            {
                SetFilterInFilterDictionary(report.DataMember, report.FilterString, filterDictionary);
            }
            GetControlFilterStrings(report.Bands, filterDictionary);

            return ConcatFilterStrings(filterDictionary);
        }

        /// <summary>
        /// Only DetailReportBand controls contribute, and recursion descends only into those bands.
        /// Detail bands nested inside detail bands are reached, but no other control is searched.
        /// </summary>
        private void GetControlFilterStrings(DevExpress.XtraReports.UI.XRControlCollection controls, Dictionary<string, List<string>> filterDictionary)
        {
            foreach (DevExpress.XtraReports.UI.XRControl control in controls)
            {
                if (control is DevExpress.XtraReports.UI.DetailReportBand reportBand)
                {
                    string dataMember = reportBand.DataMember;
                    string filterString = reportBand.FilterString;
                    SetFilterInFilterDictionary(dataMember, filterString, filterDictionary);
                    if (control.Controls.Count > 0)
                    {
                        GetControlFilterStrings(control.Controls, filterDictionary);
                    }
                }
            }
        }

        /// <summary>
        /// Empty data members are skipped. Filters for the same data member accumulate, duplicates
        /// included.
        /// </summary>
        private void SetFilterInFilterDictionary(string dataMember, string filterString, Dictionary<string, List<string>> filterDictionary)
        {
            if (!string.IsNullOrEmpty(dataMember))
            {
                if (!filterDictionary.ContainsKey(dataMember))
                {
                    filterDictionary[dataMember] = new List<string>();
                }

                filterDictionary[dataMember].Add(filterString);
            }
        }

        /// <summary>
        /// A data member whose combined filter comes back empty is left out of the result entirely.
        /// </summary>
        private Dictionary<string, string> ConcatFilterStrings(Dictionary<string, List<string>> filterDictionary)
        {
            Dictionary<string, string> concatenatedFilterDictionary = new Dictionary<string, string>();

            foreach (KeyValuePair<string, List<string>> filter in filterDictionary)
            {
                string concatenatedFilterString = ConcatFilterStrings(filter.Value);
                if (!string.IsNullOrEmpty(concatenatedFilterString))
                {
                    concatenatedFilterDictionary.Add(filter.Key, concatenatedFilterString);
                }
            }

            return concatenatedFilterDictionary;
        }

        /// <summary>
        /// An empty filter means a band shows all rows, so one empty entry makes the OR of the
        /// group unrestricted and the group returns empty. For example, [A] = 1 and [B] = 2 give
        /// [A] = 1 OR [B] = 2, but adding an empty entry gives an empty result.
        /// </summary>
        private string ConcatFilterStrings(List<string> filterStrings)
        {
            if (!filterStrings.Any() || filterStrings.Any(x => string.IsNullOrEmpty(x)))
            {
                return string.Empty;
            }

            return string.Join(" OR ", filterStrings.Where(x => !string.IsNullOrEmpty(x)));
        }

        private Dictionary<string, string> PlaceParameterValuesInFilterStrings(Dictionary<string, string> filterDictionary, ParameterCollection parametersCollection)
        {
            Dictionary<string, string> replacedDictionary = new Dictionary<string, string>();
            // Plain text replacement: "?Name" also matches the start of "?NameX", so longer names
            // are replaced first.
            var parametersLongestNameFirst = parametersCollection.Cast<Parameter>().OrderByDescending(p => p.Name?.Length ?? 0).ToList();
            foreach (KeyValuePair<string, string> filter in filterDictionary)
            {
                string replacedFilter = filter.Value;
                foreach (Parameter parameter in parametersLongestNameFirst)
                {
                    string parameterName = $"?{parameter.Name}";
                    // The test uses the original text while replacements accumulate in
                    // replacedFilter. A shorter name that was part of an already replaced longer
                    // one is still found here, but its Replace then has nothing left to change.
                    if (filter.Value.Contains(parameterName))
                    {
                        // Values become single-quoted literals with inner quotes doubled, so
                        // O'Brien gives 'O''Brien'; a null value gives ''.
                        string parameterReplacement = string.Format("'{0}'", parameter.Value?.ToString().Replace("'", "''"));
                        replacedFilter = replacedFilter.Replace(parameterName, parameterReplacement);
                    }
                }

                replacedDictionary.Add(filter.Key, replacedFilter);
            }
            return replacedDictionary;
        }

        private Dictionary<string, string> GetTableNames(Dictionary<string, string> filterDictionary)
        {
            Dictionary<string, string> newFilterDictionary = new Dictionary<string, string>();
            char[] splitChars = new[] { '.' };
            foreach (KeyValuePair<string, string> filter in filterDictionary)
            {
                List<string> fullTableNameCollection = filter.Key
                    .Split(splitChars, System.StringSplitOptions.RemoveEmptyEntries)
                    .ToList();

                // Keeps only the last dot-separated segment, so CompanyStandard.Library.Scada
                // modules becomes Scada modules. A key needs at least one non-dot character, since
                // an all-dot key splits into nothing and the count passed here turns negative.
                fullTableNameCollection.RemoveRange(0, fullTableNameCollection.Count - 1);

                string tableName = fullTableNameCollection[0];

                // Paths ending in the same table share one entry. A differing filter is appended
                // with OR, and one equal to the current entry is skipped.
                if (newFilterDictionary.ContainsKey(tableName))
                {
                    string existingFilter = newFilterDictionary[tableName];
                    if (existingFilter != filterDictionary[filter.Key])
                    {
                        existingFilter += " OR " + filterDictionary[filter.Key];
                        newFilterDictionary[tableName] = existingFilter;
                    }
                }
                else
                {
                    newFilterDictionary.Add(tableName, filter.Value);
                }
            }
            return newFilterDictionary;
        }
    }
}
