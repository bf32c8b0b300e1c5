/*
 * Declares report upgrading and report management. Report definitions are held as strings, and
 * report objects are passed as object or generic parameters. IsUpgradeRequired decides from a
 * version and a company standard, and Upgrade exists both for definition text, returning new text,
 * and for a report object. The service creates reports from definitions, copies them, checks fixed
 * reports per company standard, swaps attribute definitions on import and export, and reads report
 * definitions as an XPO collection.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
    public interface IReportUpgrader
    {
        /// <summary>
        /// Takes the same version and company standard as Upgrade, so the check and the upgrade are
        /// made on the same input.
        /// </summary>
        bool IsUpgradeRequired(Version fromVersion, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
        /// <summary>
        /// Takes the definition text and returns new text.
        /// </summary>
        string Upgrade(string reportDefinition, Version fromVersion, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
        void UpdateReportsAfterCopyCompanyStandard(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard original, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard copy);
        /// <summary>
        /// Both cleanup methods take and return a definition string, so they can be applied one
        /// after the other.
        /// </summary>
        string UpdateReportDefinition_RemoveOldReferences(string reportDefinition);
        string UpdateReportDefinition_CorrectColorStrings(string reportDefinition);
        /// <summary>
        /// Reads the version out of the definition text, the form that Upgrade and
        /// IsUpgradeRequired take as fromVersion.
        /// </summary>
        Version GetTypicalManagerVersionFromReportDefinition(string reportDefinition);
        /// <summary>
        /// Returns void and acts on the report object passed in, unlike the string overload, which
        /// returns text.
        /// </summary>
        void Upgrade(object devExpressReport, Version fromVersion, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
        /// <summary>
        /// Takes a map from string to string and returns the report control type it was given.
        /// </summary>
        T ReplaceInAttributeDefinitions<T>(T reportControl, IDictionary<string, string> replaceMapper)
            where T : class;
    }

    public interface IReportService
    {
        T CreateDefault<T>() where T : class;
        /// <summary>
        /// Builds a report of the caller's type from definition text; CreateDefault needs none.
        /// </summary>
        T Create<T>(string reportDefinition) where T : class;
        /// <summary>
        /// Counterpart of ReplaceAttributeDefinitionsOnExport; both return the report type they are
        /// given.
        /// </summary>
        T ReplaceAttributeDefinitionsOnImport<T>(T typicalManagerReport) where T : class;
        void SetFieldsOfUserCreatedReport(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report report, string reportDefinition);
        void CreateReport(string reportName, string reportDescription, string reportDefinition,
            Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
        /// <summary>
        /// Returns a new report, whereas CopyTo writes into an existing destination.
        /// </summary>
        Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report Copy(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report report);
        void CopyTo(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report source, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report destination);
        string GetFixedReportDefinition(string fixedReportName);
        Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report CreateReportObject(
            Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard, string name);
        void SetRelation(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report report,
            Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
        /// <summary>
        /// Works per company standard.
        /// </summary>
        void CheckAndCreateFixedReports(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
        XPCollection<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Report> GetReportDefinitions(bool onlyEnabled);
        T ReplaceAttributeDefinitionsOnExport<T>(T report) where T : class;
        /// <summary>
        /// Returns a string result for a name, description and company standard, where the other
        /// members of this interface mostly return objects or nothing.
        /// </summary>
        string Validate(string name, string description, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard);
    }
}
