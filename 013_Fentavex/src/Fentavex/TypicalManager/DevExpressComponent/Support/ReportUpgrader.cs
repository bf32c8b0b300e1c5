/*
 * Upgrades stored report layouts from the version they were saved with to the current format.
 * CreateUpgradeSteps compares the starting version against fixed version thresholds and collects
 * three kinds of work: text rewrites of the serialized definition, data member replacements, and
 * actions on a loaded report object. The string overload of Upgrade runs the text rewrites first
 * and loads a TypicalManagerReport only when data member or object steps remain, then saves it
 * back to a string. The object overload applies only the data member and object steps.
 * UpdateReportsAfterCopyCompanyStandard separately remaps attribute definition ids in the reports
 * of a copied library.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AppBootstrap;
using DevExpress.XtraReports.UI;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.BusinessLayer.ApplicationHelpers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.DevExpressComponent.Service;
using BusinessLayerReport = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    /// <summary>
    /// A class to update the report definitions from a passed version to the latest.
    /// Can work on XtraReports or the XML representation.
    /// </summary>
    internal partial class ReportUpgrader : IReportUpgrader
    {
        /// <summary>
        /// This class holds all information and update methods.
        /// </summary>
        private partial class ReleaseUpgradeSteps
        {
            /// <summary>
            /// All three collections start empty, so HasAnyUpdates stays false until
            /// CreateUpgradeSteps adds something.
            /// </summary>
            public ReleaseUpgradeSteps()
            {
                // Field mappings and data member mappings share this one dictionary, so their keys
                // must be unique across both kinds; Dictionary.Add throws if a key repeats.
                DataMemberReplace = new Dictionary<string, string>();
                // Actions run against an already loaded report, after the data member replacements
                // in UpgradeReports.
                ReportUpdates = new List<Action<TypicalManagerReport>>();
                // Text rewrites run in list order, each one receiving the previous one's output.
                ReportDefinitionUpdates = new List<Func<string, string>>();
            }

            /// <summary>
            /// Indicates if there are any upgrades possible with this dictionary.
            /// </summary>
            internal bool HasAnyUpdates { get { return HasDataMemberUpgrade || HasUpgrade || HasReportDefinitionUpdates; } }

            /// <summary>
            /// Indicates if there are datamember updates in <see cref="DataMemberReplace"/>
            /// </summary>
            internal bool HasDataMemberUpgrade { get { return DataMemberReplace.Any(); } }

            /// <summary>
            /// Indicates if the <see cref="ReportUpdates"/> has any entries that needs execution.
            /// </summary>
            internal bool HasUpgrade { get { return ReportUpdates.Any(); } }

            /// <summary>
            /// Indicates if the <see cref="ReportDefinitionUpdates"/> has any entries that needs execution.
            /// </summary>
            internal bool HasReportDefinitionUpdates { get { return ReportDefinitionUpdates.Any(); } }

            /// <summary>
            /// Adds a field mapping to the release.
            /// </summary>
            /// <param name="oldField">The old field replacement must be followed by a dot (e.g. AttributeBase.)</param>
            /// <param name="newField">The new field replacement must be followed by a dot (e.g. AttributeBase.)</param>
            internal void AddFieldMapping(string oldField, string newField)
            {
                // Blank or whitespace-only names are skipped without error and add no mapping.
                if (oldField.IsNullOrWhiteSpace() || newField.IsNullOrWhiteSpace())
                    return;

                // In CreateUpgradeSteps the key is built from the attribute Name, so two attribute
                // definitions with the same Name would produce the same key and Add would throw
                // here.
                DataMemberReplace.Add(oldField, newField);
            }

            /// <summary>
            /// Adds a datamember mapping to the release.
            /// </summary>
            /// <param name="oldDataMember">The old datamember replacement must start with a dot (e.g. .AttributeBase)</param>
            /// <param name="newDataMember">The new datamember replacement must start with a dot (e.g. .AttributeBase)</param>
            internal void AddDataMemberMapping(string oldDataMember, string newDataMember)
            {
                if (oldDataMember.IsNullOrWhiteSpace() || newDataMember.IsNullOrWhiteSpace())
                    return;

                // The leading-dot rule is enforced here, and a pair without it is dropped
                // silently; AddFieldMapping does not check its trailing-dot rule.
                if (!oldDataMember.StartsWith(".") || !newDataMember.StartsWith("."))
                    return;

                DataMemberReplace.Add(oldDataMember, newDataMember);
            }
        }

        public ReportUpgrader()
        {
        }

        /// <summary>
        /// Builds the full step set only to ask whether any of its three lists is non-empty; a null
        /// companyStandard leaves out the attribute field mappings, so the answer can differ with
        /// and without one.
        /// </summary>
        public bool IsUpgradeRequired(Version fromVersion, CompanyStandard companyStandard)
        {
            return CreateUpgradeSteps(fromVersion, companyStandard).HasAnyUpdates;
        }

        private ReleaseUpgradeSteps CreateUpgradeSteps(Version fromVersion, CompanyStandard companyStandard)
        {
            ReleaseUpgradeSteps result = new ReleaseUpgradeSteps();

            // Version comparison goes component by component; the field mappings need the
            // standard's attribute definitions, so they are skipped when none is passed.
            if (fromVersion < new Version(3, 3, 0, 5) && companyStandard != null)
            {
                // Each mapping turns a by-name path into a by-id path: "Attribute definitions."
                // plus the Name becomes "Attribute definitions." plus the DefinitionId.
                foreach (var attribute in companyStandard.AttributeDefinitions)
                    result.AddFieldMapping("Attribute definitions." + attribute.Name, "Attribute definitions." + attribute.DefinitionId);
            }

            if (fromVersion < new Version(3, 3, 0, 14))
                result.AddDataMemberMapping(".CM Value set", ".Product Value set");
            if (fromVersion < new Version(3, 3, 0, 15))
                result.AddDataMemberMapping(".IO type.IO type IO signal type", ".IO module Allowed IO Signal Type");

            // The order of these Add calls is the execution order of the text rewrites: reference
            // removal, color fix, library paths, then namespace rename.
            if (fromVersion < new Version(3, 4, 0, 4))
                result.ReportDefinitionUpdates.Add(UpdateReportDefinition_RemoveOldReferences);

            if (fromVersion < new Version(3, 5, 0, 6))
                result.ReportDefinitionUpdates.Add(UpdateReportDefinition_CorrectColorStrings);

            // Added to the object-level list, so it needs a loaded report and runs after the data
            // member replacements.
            if (fromVersion < new Version(3, 6, 0, 0))
                result.ReportUpdates.Add(UpdateAttributeVisibilityInAttributeFields);

            // v4.1.0.4 - replace "CompanyStandard." with "CompanyStandard.Library."
            if (fromVersion < new Version(4, 1, 0, 4))
                result.ReportDefinitionUpdates.Add(UpdateLibraryReportDataMembers);

            if(fromVersion < new Version(5, 0, 0, 2))
                result.ReportDefinitionUpdates.Add(UpdateCodeNameSpaceName);

            return result;
        }

        /// <summary>
        /// Reads the version of typical manager assembly the report was created with
        /// </summary>
        /// <param name="reportDefinition">the GZDecompressed report definition</param>
        /// <returns>The version of typical manager the report was created with or null.</returns>
        public Version GetTypicalManagerVersionFromReportDefinition(string reportDefinition)
        {
            // Scans line by line, and the first line holding both markers decides the result; no
            // later line is examined.
            using (StringReader reader = new StringReader(reportDefinition))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Contains("AssemblyFullName") && line.Contains("Version="))
                    {
                        // startIndex points to the first character after "Version=".
                        int startIndex = line.IndexOf("Version=", StringComparison.Ordinal) + "Version=".Length;
                        int stopIndex = line.IndexOf(",", startIndex, StringComparison.Ordinal) - startIndex;
                        Version result;
                        if (Version.TryParse(line.Substring(startIndex, stopIndex), out result))
                            return result;

                        // An unparseable version on the first matching line returns null instead
                        // of searching further.
                        return null;
                    }
                }
            }

            // No line held an assembly version, so callers must handle null.
            return null;
        }

       public string Upgrade(string reportDefinition, Version fromVersion, CompanyStandard companyStandard)
        {
            reportDefinition.ValidateArgument("reportDefinition");
            fromVersion.ValidateArgument("fromVersion");

            ReleaseUpgradeSteps updateDto = CreateUpgradeSteps(fromVersion, companyStandard);

            // The text rewrites act on the raw definition before it is loaded, so the loaded
            // report already sees the rewritten text.
            if (updateDto.HasReportDefinitionUpdates)
            {
                foreach (Func<string, string> reportDefinitionUpdate in updateDto.ReportDefinitionUpdates)
                    reportDefinition = reportDefinitionUpdate(reportDefinition);
            }

            // When only text rewrites were needed, the rewritten string is returned without
            // loading and re-saving the report.
            if (!updateDto.HasDataMemberUpgrade && !updateDto.HasUpgrade)
                return reportDefinition; // No upgrade needed.

            TypicalManagerReportHelper helper = new TypicalManagerReportHelper();
            // The report is disposed after it has been serialized back to a string.
            using (TypicalManagerReport report = helper.CreateTypicalManagerReport(reportDefinition))
            {
                UpgradeReports(report, updateDto);
                return helper.SaveReportToDefinitionString(report);
            }
        }

        /// <summary>
        /// Upgrades the passed report with the upgrades needed to go from the selected version to the latest.
        /// </summary>
        /// <param name="devExpressReport">The TypicalManagerReport holding the report that should be upgraded.</param>
        /// <param name="fromVersion">The version to upgrade from.</param>
        public void Upgrade(object devExpressReport, Version fromVersion, CompanyStandard companyStandard)
        {
            // This overload never applies ReportDefinitionUpdates, so text-level steps such as the
            // color or namespace fixes do not happen on this path.
            TypicalManagerReport report = devExpressReport.ValidateType<TypicalManagerReport>(throwException: false);
            ReleaseUpgradeSteps updateDto = CreateUpgradeSteps(fromVersion, companyStandard);
            UpgradeReports(report, updateDto);
        }

        private void UpgradeReports(TypicalManagerReport report, ReleaseUpgradeSteps updateDto)
        {
            report.ValidateArgument("report");

            // Data member replacements run before the object-level actions.
            if (updateDto.HasDataMemberUpgrade)
                UpdateReportDataMembers(updateDto, report);

            if (updateDto.HasUpgrade)
            {
                foreach (Action<TypicalManagerReport> reportUpdate in updateDto.ReportUpdates)
                    reportUpdate(report);
            }
        }

        #region Report Definition updates

        /// <summary>
        /// Every attribute field is set to Always regardless of its previous setting; ToList takes
        /// a snapshot of the controls before they are changed.
        /// </summary>
        internal void UpdateAttributeVisibilityInAttributeFields(TypicalManagerReport report)
        {
            foreach (ReportAttributeField attributeField in report.AllControls<ReportAttributeField>().ToList())
                attributeField.AttributeVisibility = ReportAttributeField.VisibilityType.Always;
        }

        /// <summary>
        /// Updates the report definition to replace Colort with Color in font style strings.
        /// </summary>
        public string UpdateReportDefinition_CorrectColorStrings(string reportDefinition)
        {
            // A plain substring replacement: any occurrence of "Colort" in any line becomes
            // "Color", not only inside font style strings.
            var replacement = new KeyValuePair<string, string>("Colort", "Color");
            StringBuilder updatedReportDefinition = new StringBuilder();
            using (StringReader reader = new StringReader(reportDefinition))
            {
                string line;
                // Reading with ReadLine and writing with AppendLine normalizes line endings to
                // Environment.NewLine and leaves a trailing newline, as in every rewriter here.
                while ((line = reader.ReadLine()) != null)
                    updatedReportDefinition.AppendLine(line.Replace(replacement.Key, replacement.Value));
            }
            return updatedReportDefinition.ToString();
        }

        public string UpdateReportDefinition_RemoveOldReferences(string reportDefinition)
        {
            List<string> strings = new List<string>
            {
                "TmBusinessLayer",
                "TmUtils",
            };

            StringBuilder updatedReportDefinition = new StringBuilder();
            using (StringReader reader = new StringReader(reportDefinition))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // A line is dropped entirely when it contains either name anywhere, including
                    // as part of a longer word.
                    if (strings.All(x => !line.Contains(x)))
                        updatedReportDefinition.AppendLine(line);
                }
            }
            return updatedReportDefinition.ToString();
        }

        internal string UpdateLibraryReportDataMembers(string reportDefinition)
        {
            StringBuilder updatedReportDefinition = new StringBuilder();

            using (StringReader reader = new StringReader(reportDefinition))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Only lines that pass UpdateLibraryPropertyInString are rewritten; every line
                    // is still appended.
                    if (UpdateLibraryPropertyInString(line))
                        line = line.Replace("\"CompanyStandard.", "\"CompanyStandard.Library.");
                    updatedReportDefinition.AppendLine(line);
                }
            }
            return updatedReportDefinition.ToString();
        }

        /// <summary>
        /// Rewrites the type namespace wherever it appears as text in the definition, line by line.
        /// </summary>
        internal string UpdateCodeNameSpaceName(string reportDefinition)
        {
            string before = "Fentavex.TypicalManager.BusinessLayer.Reports.";
            string after = "Fentavex.TypicalManager.DevExpressComponent.Support.";

            StringBuilder updatedReportDefinition = new StringBuilder();
            using (StringReader reader = new StringReader(reportDefinition))
            {
               string line;
                while((line = reader.ReadLine()) != null)
                {
                    updatedReportDefinition.AppendLine(line.Replace(before, after));
                }
            }

            return updatedReportDefinition.ToString();
        }

        /// <summary>
        /// True only for lines that are bindings or data members, hold a quoted CompanyStandard
        /// path, and do not start with one of the excluded members.
        /// </summary>
        private bool UpdateLibraryPropertyInString(string line)
        {
            if (!line.Contains("DataMember") && !line.Contains("XRBinding"))
                return false;

            if (!line.Contains("\"CompanyStandard."))
                return false;

            // These are prefix tests, so any member whose name starts with Project, Name or Active
            // is also left on the company standard itself.
            if (line.Contains("\"CompanyStandard.Project") || line.Contains("\"CompanyStandard.Name") ||
                line.Contains("\"CompanyStandard.Active"))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Updates the report with new datamember for the section and labels.
        /// </summary>
        private void UpdateReportDataMembers(ReleaseUpgradeSteps updateDto, TypicalManagerReport tmReport)
        {
            // Applies the same mapping to labels, formatting rules, calculated fields, sort and
            // group fields, detail report bands and finally attribute fields.
            ReplaceDataMembersInXRLabels(tmReport, updateDto);
            ReplaceDataMembersInFormattingRules(tmReport.FormattingRuleSheet, updateDto);
            ReplaceDataMembersCalculatedFields(tmReport.CalculatedFields, updateDto);
            ReplaceSortingGroupingFields(tmReport, updateDto);
            ReplaceDataMemberInDetailReports(tmReport, updateDto);

            // Passes a copy of the mapping as an IDictionary, matching the signature that
            // UpdateReportsAfterCopyCompanyStandard also uses.
            ReplaceInAttributeDefinitions(tmReport,
                updateDto.DataMemberReplace.ToDictionary(x => x.Key, x => x.Value));
        }

        private void ReplaceDataMembersInXRLabels(TypicalManagerReport tmReport, ReleaseUpgradeSteps updateDto)
        {
            // Bands are excluded here; the data members of detail report bands are handled in
            // ReplaceDataMemberInDetailReports.
            var sections = tmReport.AllControls<XRControl>().Where(x => !(x is Band)).ToList();

            // Iterations run in parallel, each touching only its own control's bindings, while the
            // shared mapping is only read.
            Parallel.ForEach(sections, label =>
            {
                // A snapshot is needed because bindings are removed and added while looping.
                var bindings = label.DataBindings.ToList();
                foreach (var binding in bindings)
                {
                    string before = binding.DataMember;
                    string after = binding.DataMember.ReplaceWithDictionary(updateDto.DataMemberReplace);
                    if (before != after)
                    {
                        // The binding is replaced rather than edited: a new XRBinding keeps the
                        // property name, data source and format string but carries the new member,
                        // and it is appended at the end of the collection.
                        label.DataBindings.Remove(binding);
                        label.DataBindings.Add(new XRBinding(binding.PropertyName, binding.DataSource, after,
                            binding.FormatString));
                    }
                }
            });
        }

        private void ReplaceDataMembersInFormattingRules(FormattingRuleSheet formattingRuleSheet, ReleaseUpgradeSteps updateDto)
        {
             Parallel.ForEach(formattingRuleSheet, formattingRule =>
            {
                // Null entries in the sheet are skipped.
                if (formattingRule == null) return;

                formattingRule.DataMember = formattingRule.DataMember.ReplaceWithDictionary(updateDto.DataMemberReplace);
                // The condition expression holds member paths as text, so it gets the same mapping
                // as the data member.
                formattingRule.Condition = formattingRule.Condition.ReplaceWithDictionary(updateDto.DataMemberReplace);
            });
        }

        private void ReplaceDataMembersCalculatedFields(CalculatedFieldCollection calculatedFields, ReleaseUpgradeSteps updateDto)
        {
            Parallel.ForEach(calculatedFields, calculatedField =>
            {
                if (calculatedField == null) return;

                calculatedField.DataMember = calculatedField.DataMember.ReplaceWithDictionary(updateDto.DataMemberReplace);
                // The expression text can reference member paths too, so it is rewritten alongside
                // DataMember.
                calculatedField.Expression = calculatedField.Expression.ReplaceWithDictionary(updateDto.DataMemberReplace);
            });
        }

        private void ReplaceSortingGroupingFields(TypicalManagerReport tmReport, ReleaseUpgradeSteps updateDto)
        {
            var detailBands = tmReport.AllControls<DetailBand>();
            var groupBands = tmReport.AllControls<GroupHeaderBand>();

            // Only bands with a non-empty collection contribute; the query is lazy and is
            // enumerated by Parallel.ForEach.
            var allSortFields = detailBands.Where(band => band.SortFields != null && band.SortFields.Any()).SelectMany(band => band.SortFields);
            var allGroupingFields = groupBands.Where(band => band.GroupFields != null && band.GroupFields.Any()).SelectMany(band => band.GroupFields);

            Parallel.ForEach(allSortFields.Concat(allGroupingFields), field =>
            {
                foreach (var dataMemberReplace in updateDto.DataMemberReplace)
                {
                    // Plain String.Replace applied entry by entry in dictionary order, so a later
                    // entry can act on text produced by an earlier one.
                    field.FieldName = field.FieldName.Replace(dataMemberReplace.Key, dataMemberReplace.Value);
                }
            });
        }


        private void ReplaceDataMemberInDetailReports(TypicalManagerReport tmReport, ReleaseUpgradeSteps updateDto)
        {
            Parallel.ForEach(tmReport.AllControls<DetailReportBand>(), detailBand =>
            {
                // Detail report bands carry their own data member path, which the control pass
                // above skips.
                detailBand.DataMember = detailBand.DataMember.ReplaceWithDictionary(updateDto.DataMemberReplace);
            });
        }

        /// <summary>
        /// Updates the attribute definitions DatabaseGuids in a report. Needs to be called at the import before the library is assigned to the attribute definitions.
        /// </summary>
        /// <param name="original">The exported library</param>
        /// <param name="copy">The updated library</param>
        public void UpdateReportsAfterCopyCompanyStandard(CompanyStandard original, CompanyStandard copy)
        {
            // Without both libraries nothing is remapped.
            if (original == null || copy == null)
                return;

            var oldNewMap = new Dictionary<String, String>();
            foreach (var att in original.AttributeDefinitions)
            {
                // Attributes are matched by Name, taking the first match; an attribute with no
                // match in the copy gets no mapping and keeps its old id in the reports.
                var newAtt = copy.AttributeDefinitions.FirstOrDefault(x => x.Name == att.Name);
                if (newAtt != null)
                    oldNewMap.Add(att.DefinitionId.ToString(), newAtt.DefinitionId.ToString());
            }

            var helper = new TypicalManagerReportHelper();
            // Fixed reports and reports without a definition are left untouched.
            foreach (var report in copy.Reports.Where(x => !x.IsFixed && x.ReportDefinition != null)
            ) // Don't replace in fixed reports and dont replace if the definition is empty
            {
                // A failure on one report is swallowed, leaving that report's ReportDefinition
                // unchanged, and the loop moves on to the next.
                try
                {
                    using (var tmReport = helper.CreateTypicalManagerReport(report))
                    {
                        ReplaceInAttributeDefinitions(tmReport, oldNewMap);
                        report.ReportDefinition = helper.SaveReportToDefinitionString(tmReport);
                    }
                }
                catch { }
            }
        }

        public T ReplaceInAttributeDefinitions<T>(T reportControl, IDictionary<string, string> replaceMapper) where T : class
        {
            TmReportService.CheckReportObject<T>();
            var report = reportControl.ValidateType<TypicalManagerReport>(throwException: false);

            // Same remove-and-re-add pattern as ReplaceDataMembersInXRLabels, but limited to
            // attribute fields and using the caller's mapping.
            Parallel.ForEach(report.AllControls<ReportAttributeField>().ToList(), label =>
            {
                var bindings = label.DataBindings.ToList();
                foreach (var binding in bindings)
                {
                    string before = binding.DataMember;
                    string after = binding.DataMember.ReplaceWithDictionary(replaceMapper);
                    if (before != after)
                    {
                        label.DataBindings.Remove(binding);
                        label.DataBindings.Add(new XRBinding(binding.PropertyName, binding.DataSource, after,
                            binding.FormatString));
                    }
                }
            });

            // Returns the same report object, cast back to the caller's type.
            return report as T;
        }
    }
}
