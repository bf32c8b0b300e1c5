/*
 * Reads and changes company standards through the service container. The active company lives in
 * the data context's CompanyStandard, and several properties simply return it. Lookups run
 * parameterised criteria against a session, and saving commits the company's own session through
 * the data service. Deleting the active company first clears it from the data context.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class CompanyStandardProvider {
        public ICompanyStandard ActiveCompany => this.serviceContainer.DataContext.CompanyStandard;

        public CompanyStandard Get => this.serviceContainer.DataContext.CompanyStandard;

        public CompanyStandard CurrentCompanyStandard => Get;

        public CompanyStandard Instance => Get;

        public CompanyStandard Company => Get;

        /// <summary>
        /// Returns the first company of the unfiltered collection, or null when there are none.
        /// </summary>
        public CompanyStandard DefaultCompany => GetCompanies().FirstOrDefault();

        public bool HasActiveCompany => this.serviceContainer.DataContext.HasCompanyStandard;

        public IArticleSetting ActiveArticleSetting => this.serviceContainer.DataContext.ArticleSetting;

        public void LoadCompanies() => ResetCompanies();

        /// <summary>
        /// The company's session is cast with as, so a session that isn't a UnitOfWork reaches
        /// CommitAll as null.
        /// </summary>
        public void SaveCompany(CompanyStandard company) => this.serviceContainer.DataService.CommitAll(company.Session as UnitOfWork);

        /// <summary>
        /// The name is passed as a criteria parameter. FindObject returns one match, or null when
        /// there is none.
        /// </summary>
        public CompanyStandard FindCompanyByName(string name)
            => SessionUnitOfWork.FindObject<CompanyStandard>(CriteriaOperator.Parse("Name = ?", name));

        public void DeleteCompany(CompanyStandard company) {
            // Compares references so the data context stops pointing at the company before its
            // deletion is committed.
            if (ReferenceEquals(ActiveCompany, company))
                SetActiveCompany(null);
            company.Delete();
            SaveCompany(company);
        }

        public void SetActiveCompany(CompanyStandard company) => this.serviceContainer.DataContext.CompanyStandard = company;

        /// <summary>
        /// The copy is created in the source's session, so it is committed with that session, and
        /// this method doesn't save it.
        /// </summary>
        public CompanyStandard CopyCompany(CompanyStandard source, string name, bool includeContent = false) {
            var copy = new CompanyStandard(source.Session) {
                Name = name,
                AutoCADTypicalImageDirectory = source.AutoCADTypicalImageDirectory,
                AutoCADTypicalDirectory = source.AutoCADTypicalDirectory,
                EplanTypicalImageDirectory = source.EplanTypicalImageDirectory,
                SeeElectricalTypicalImageDirectory = source.SeeElectricalTypicalImageDirectory,
                DocumentDirectory = source.DocumentDirectory,
                ReportExcelTemplateFile = source.ReportExcelTemplateFile,
                ArticleSource = source.ArticleSource
            };
            copy.SetSelectedLanguage(source.SelectedLanguage);
            // ToList takes a snapshot of the source's groups before each copied group is assigned
            // to the new company.
            if (includeContent)
                foreach (var group in source.AttributeGroups.ToList())
                    ((AttributeGroup)group.Copy()).CompanyStandard = copy;
            return copy;
        }

        /// <summary>
        /// A null criterion loads every company standard in the provider's unit of work.
        /// </summary>
        public XPCollection<CompanyStandard> GetCompanies() => new XPCollection<CompanyStandard>(SessionUnitOfWork, (CriteriaOperator)null);

        public ICompanyStandard LoadCompany(Guid id, Session session) => LoadCompanyEntity(id, session);

        public CompanyStandard LoadCompanyEntity(Guid id, Session session)
            => session.FindObject<CompanyStandard>(CriteriaOperator.Parse("GlobalId = ?", id));

        public CompanyStandard GetCompanyById(Guid id) => LoadCompanyEntity(id, SessionUnitOfWork);

        /// <summary>
        /// Looks the company up by id and returns it as a Library.
        /// </summary>
        public Library GetLibraryForCompany(Guid companyId, Session session) => LoadCompanyEntity(companyId, session);

        /// <summary>
        /// The code is matched against the company name.
        /// </summary>
        public CompanyStandard GetCompanyByCode(string code) => FindCompanyByName(code);

        /// <summary>
        /// Only CompanyStandard entities with at least one project count as in use; any other
        /// implementation gives false.
        /// </summary>
        public bool IsCompanyInUse(ICompanyStandard company) => company is CompanyStandard entity && entity.Projects.Any();

        /// <summary>
        /// Reload reads each company's stored state again into the unit of work.
        /// </summary>
        public void ResetCompanies() {
            foreach (var company in GetCompanies())
                SessionUnitOfWork.Reload(company);
        }

        /// <summary>
        /// Does nothing when there is no standard data.
        /// </summary>
        public void ApplyLanguage(ILanguage language) => this.StandardData?.SetSelectedLanguage(language);

        /// <summary>
        /// Fetches the standard data's company again by global id and makes it active. The result
        /// is null when there is no standard data or no company with that id.
        /// </summary>
        public void RecreateBranchInfo() {
            var active = this.StandardData;
            SetActiveCompany(active == null ? null : GetCompanyById(active.GlobalId));
        }
    }
}
