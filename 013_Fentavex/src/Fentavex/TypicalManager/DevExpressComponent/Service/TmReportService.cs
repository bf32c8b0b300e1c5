/*
 * Keeps the report records of a company standard and builds report objects from stored report
 * definitions. Before GetReportDefinitions queries a standard's reports, it adds each built-in
 * fixed report that the standard lacks, taking the files from embedded resources. While doing so
 * it renames user reports whose names clash with a fixed report. New, copied and edited reports
 * are linked to their standard and stamped with the logged-in user and the current time. Create
 * upgrades a definition, loads it into a TypicalManagerReport and remaps its attribute definition
 * ids to those of the current standard. All generic methods accept only TypicalManagerReport as
 * the type argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AppBootstrap;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    internal class TmReportService : IReportService
    {
        /// <summary>
        /// Describes one built-in fixed report: its name and description, looked up from resources,
        /// and the raw bytes of its report file, which GetFixedReportDefinition reads as text.
        /// </summary>
        private class TmDefaultFixedReport
        {
            public string Name;
            public string Description;
            public byte[] File;
        }

        public TmReportService()
        {
        }

        /// <summary>
        /// Gets the reports of the current company standard.
        /// </summary>
        public XPCollection<Report> GetReportDefinitions(bool onlyEnabled)
        {
            // Fixed reports are ensured before the query runs. The query uses InTransaction,
            // so fixed reports created just now and not yet committed are still returned.
            CompanyStandard companyStandard = AppSettings<LinkingModule>.Current.LoginCache.CompanyStandard;
            CheckAndCreateFixedReports(companyStandard);
            ArgumentGuard.CastAs(companyStandard, "CompanyStandard");
            // The Oid is passed as a parameter for the placeholder, so only reports of this exact
            // standard match.
            CriteriaOperator criteria = CriteriaOperator.Parse("CompanyStandard.Oid=?", companyStandard.Oid);
            if (onlyEnabled)
            {
                // With onlyEnabled the filter becomes an AND of both conditions, which leaves
                // disabled reports out of the collection.
                criteria = CriteriaOperator.And(criteria, CriteriaOperator.Parse("[Enabled]=true"));
            }
            return new XPCollection<Report>(PersistentCriteriaEvaluationBehavior.InTransaction, companyStandard.Session, criteria);
        }

        /// <summary>
        /// Replace attribute definitions before exporting could be needed because typicals can have a wrong id for the
        /// attribute definition
        /// </summary>
        /// <typeparam name="T">The report type</typeparam>
        /// <param name="report">The report object</param>
        public T ReplaceAttributeDefinitionsOnExport<T>(T report) where T : class
        {
            // Throws unless T is exactly TypicalManagerReport, so the upgrader only ever gets that
            // report type; the ids come from the helper's attribute definition table rather than
            // from the current standard.
            CheckReportObject<T>();
            ReportUpgrader reportUpgrader = new ReportUpgrader();
            return reportUpgrader.ReplaceInAttributeDefinitions(report, TypicalManagerReportHelper.AttributeDefinitions);
        }

        public Report CreateReportObject(CompanyStandard companyStandard, string name)
        {
            // Creating the report in the standard's own session makes it part of the same unit of
            // work as the standard it is linked to.
            Report report = new Report(companyStandard.Session) { Name = name };
            // SetRelation both links the report to the standard and stamps user and date, so every
            // report made here starts with a modifier.
            SetRelation(report, companyStandard);
            return report;
        }

        public Report Copy(Report report)
        {
            // The copy would otherwise carry the source's user and date; SetModifier restamps it
            // with the current user and time.
            Report copyOfReport = (Report)report.Copy();
            SetModifier(copyOfReport);
            return copyOfReport;
        }

        public void CopyTo(Report source, Report destination)
        {
            // The destination keeps its own identity but takes the source's content, then gets a
            // fresh modifier stamp.
            source.Copy(destination);
            SetModifier(destination);
        }

        public void SetRelation(Report report, CompanyStandard companyStandard)
        {
            ArgumentGuard.CastAs(companyStandard, "CompanyStandard");
            AppSettings<LinkingModule>.Current.LoginCache.Link(companyStandard, report);
            SetModifier(report);
        }

        private void SetModifier(Report report)
        {
            // The user name is read from AppSettings<LoginCache> here, while
            // SetFieldsOfUserCreatedReport reads it through the LinkingModule's login cache.
            report.UserName = AppSettings<LoginCache>.Current.LoggedIn.UserName;
            report.DateModified = DateTimeService.Current.Now;
        }

        /// <summary>
        /// Returns the message of the first FunctionalException raised by member validation, or an
        /// empty string when the name and description are valid.
        /// </summary>
        public string Validate(string name, string description, CompanyStandard companyStandard)
        {
            // The probe report lives in an isolated nested unit of work, so it never joins the
            // caller's session.
            using (NestedUnitOfWork nestedUnitOfWork = AppSettings<LinkingModule>.Current.LoginCache.CreateIsolatedUnitOfWork())
            {
                // GetNestedObject gives the standard's copy inside the nested unit; the probe
                // report must belong to that unit and not to the main session.
                Report report = CreateReportObject(nestedUnitOfWork.GetNestedObject(companyStandard), name);
                report.Description = description;
                try
                {
                    report.ValidateMembers();
                }
                catch (FunctionalException e)
                {
                    return e.Message;
                }
                finally
                {
                    // Runs whether validation passed or threw, so the probe report is always
                    // discarded before the method returns.
                    AppSettings<LinkingModule>.Current.LoginCache.CancelIsolatedChanges();
                }
            }
            return string.Empty;
        }

        public void SetFieldsOfUserCreatedReport(Report report, string reportDefinition)
        {
            ArgumentGuard.CastAs(report, "Report");
            // Fixed reports keep their definition; a user report gets the new definition plus the
            // current user and time.
            if (report.IsFixed) throw new TechnicalException("Fixed reports can not change there report");
            report.ReportDefinition = reportDefinition;
            report.UserName = AppSettings<LinkingModule>.Current.LoginCache.LoggedIn.UserName;
            report.DateModified = DateTimeService.Current.Now;
        }

        /// <summary>
        /// The new report is marked fixed and enabled but gets no ReportDefinition;
        /// GetFixedReportDefinition supplies the text for a fixed report by its name.
        /// </summary>
        public void CreateFixedReport(string reportName, string reportDescription, CompanyStandard companyStandard)
        {
            Report report = CreateReportObject(companyStandard, reportName);
            report.Description = reportDescription;
            report.IsFixed = true;
            report.Enabled = true;
        }

        public void CreateReport(string reportName, string reportDescription, string reportDefinition, CompanyStandard companyStandard)
        {
            // When the helper reports that this name already exists, the call does nothing and
            // creates no report.
            if (StringHelper.HasCompanyStandardAnyReport(reportName))
            {
                return;
            }
            Report report = CreateReportObject(companyStandard, reportName);
            report.Description = reportDescription;
            report.ReportDefinition = reportDefinition;
        }

        public string GetFixedReportDefinition(string fixedReportName)
        {
            // The lookup compares names exactly and case-sensitively against the resource names,
            // and an unknown name yields an empty definition.
            TmDefaultFixedReport tmDefaultFixedReport = GetDefaultFixedReports().Find(x => x.Name == fixedReportName);
            if (tmDefaultFixedReport == null)
            {
                return string.Empty;
            }
            using (MemoryStream memoryStream = new MemoryStream(tmDefaultFixedReport.File))
            {
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    // StreamReader detects a byte order mark and otherwise reads the bytes as
                    // UTF-8.
                    return streamReader.ReadToEnd();
                }
            }
        }

        public void CheckAndCreateFixedReports(CompanyStandard companyStandard)
        {
            // Without a standard there is nothing to link fixed reports to, so nothing is checked
            // or created.
            if (companyStandard == null)
            {
                return;
            }
            foreach (TmDefaultFixedReport tmDefaultFixedReport in GetDefaultFixedReports())
            {
                // Each check may rename clashing user reports before the fixed report is created,
                // so this loop can change existing records as well as add new ones.
                EnsureFixedReportInDatabase(tmDefaultFixedReport, companyStandard);
            }
        }

        public T CreateDefault<T>() where T : class
        {
            CheckReportObject<T>();
            // A default report is built without a definition stream.
            return new TypicalManagerReport(true, null) as T;
        }

        public T Create<T>(string reportDefinition) where T : class
        {
            CheckReportObject<T>();
            ReportUpgrader reportUpgrader = new ReportUpgrader();
            // The definition's own version decides which upgrade steps run before it is loaded
            // against the current company standard.
            Version typicalManagerVersion = reportUpgrader.GetTypicalManagerVersionFromReportDefinition(reportDefinition);
            reportDefinition = reportUpgrader.Upgrade(reportDefinition, typicalManagerVersion, AppSettings<LinkingModule>.Current.LoginCache.CompanyStandard);
            // The upgraded text is encoded as UTF-8 and wrapped in a stream that is disposed once
            // the report has been built from it.
            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(reportDefinition)))
            {
                TypicalManagerReport report = new TypicalManagerReport(true, memoryStream);
                // After loading, attribute definition ids in the report are replaced with those of
                // the current standard, looked up by attribute name.
                ReplaceAttributeDefinitionsOnImport(report);
                return report as T;
            }
        }

        /// <summary>
        /// Replace attribute definitions before importing could be needed because typicals can have a wrong id for the
        /// attribute definition
        /// </summary>
        /// <typeparam name="T">The report type</typeparam>
        /// <param name="report">The report object</param>
        public T ReplaceAttributeDefinitionsOnImport<T>(T report) where T : class
        {
            CheckReportObject<T>();
            ReportUpgrader reportUpgrader = new ReportUpgrader();
            return reportUpgrader.ReplaceInAttributeDefinitions(report, GetCompanyStandardAttributes());
        }

        public static void CheckReportObject<T>() where T : class
        {
            // The check compares types exactly, so even a subclass of TypicalManagerReport is
            // rejected.
            if (typeof(T) != typeof(TypicalManagerReport))
            {
                throw new Exception("Object is not a TypicalManagerReport");
            }
        }

        private List<TmDefaultFixedReport> GetDefaultFixedReports()
        {
            // A new list of nine entries is built on every call, and each name and description is
            // looked up again each time.
            return new List<TmDefaultFixedReport>
            {
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_TagSpecification_Name"), Description = ResourceMessageProvider.GetString("Report_TagSpecification_Description"), File = Resources.Product_specifications },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_IOSymbolic_Name"), Description = ResourceMessageProvider.GetString("Report_IOSymbolic__Description"), File = Resources.IO_Symbolic },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_IOOverview_Name"), Description = ResourceMessageProvider.GetString("Report_IOOverview_Description"), File = Resources.IO_overview },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_IOPosition_Name"), Description = ResourceMessageProvider.GetString("Report_IOPosition_Description"), File = Resources.IO_Position },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_ArticleOverview_Name"), Description = ResourceMessageProvider.GetString("Report_ArticleOverview_Description"), File = Resources.Article_overview },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_ArticlePanelOverview_Name"), Description = ResourceMessageProvider.GetString("Report_ArticlePanelOverview_Description"), File = Resources.Article_Panel_overview },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("Report_ArticleDetails_Name"), Description = ResourceMessageProvider.GetString("Report_ArticleDetails_Description"), File = Resources.Article_details },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("ReportUnusedItemsOverviewName"), Description = ResourceMessageProvider.GetString("ReportUnusedItemsOverviewDescription"), File = Resources.Unused_items },
                new TmDefaultFixedReport { Name = ResourceMessageProvider.GetString("ReportAttributeVariableMatchName"), Description = ResourceMessageProvider.GetString("ReportAttributeVariableMatchDescription"), File = Resources.Attribute_variable_match }
            };
        }

        private void EnsureFixedReportInDatabase(TmDefaultFixedReport tmDefaultFixedReport, CompanyStandard companyStandard)
        {
            if (!HasCompanyStandardFixedReport(tmDefaultFixedReport.Name, companyStandard))
            {
                CreateFixedReport(tmDefaultFixedReport.Name, tmDefaultFixedReport.Description, companyStandard);
            }
        }

        /// <summary>
        /// Names are compared case-insensitively under the current culture.
        /// </summary>
        private bool HasCompanyStandardFixedReport(string reportName, CompanyStandard companyStandard)
        {
            if (companyStandard != null && companyStandard.Reports.Count > 0)
            {
                foreach (Report report in companyStandard.Reports)
                {
                    if (string.Equals(report.Name, reportName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The first fixed report with a matching name ends the search with true.
                        if (report.IsFixed)
                        {
                            return true;
                        }
                        // A user report with a clashing name is renamed so that the fixed report
                        // can take the name. For example, a user report named "IO overview"
                        // becomes "IO overview (2)". This also happens to clashing reports that
                        // come before the fixed one in the list.
                        report.Name = report.Name + " (2)";
                    }
                }
            }
            return false;
        }

        private IDictionary<string, string> GetCompanyStandardAttributes()
        {
            CompanyStandard companyStandard = AppSettings<LinkingModule>.Current.LoginCache.CompanyStandard;
            ArgumentGuard.CastAs(companyStandard, "companyStandard");
            // Maps each attribute name to its DefinitionId as a string; ToDictionary throws
            // ArgumentException if two attribute definitions share a name.
            return companyStandard.AttributeDefinitions.ToDictionary(attributeDefinition => attributeDefinition.Name, attributeDefinition => attributeDefinition.DefinitionId.ToString());
        }
    }
}
