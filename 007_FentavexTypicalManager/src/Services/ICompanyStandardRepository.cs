/*
 * Declares the contract for company standards: loading, saving, copying, deleting and activating
 * them, finding one by name, code or id, and reaching its library. It also exposes the active
 * company and its article setting. Several properties return a CompanyStandard entity under
 * different names, while ActiveCompany returns the interface.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services;

public interface ICompanyStandardRepository
{
    ICompanyStandard ActiveCompany { get; }
    /// <summary>
    /// The active company standard as the entity.
    /// </summary>
    CompanyStandard Get { get; }
    CompanyStandard CurrentCompanyStandard { get; }
    CompanyStandard Instance { get; }
    /// <summary>
    /// The same as Get.
    /// </summary>
    CompanyStandard Company { get; }
    CompanyStandard DefaultCompany { get; }
    bool HasActiveCompany { get; }
    IArticleSetting ActiveArticleSetting { get; }
    void LoadCompanies();
    void SaveCompany(CompanyStandard company);
    CompanyStandard FindCompanyByName(string name);
    void DeleteCompany(CompanyStandard company);
    void SetActiveCompany(CompanyStandard company);
    /// <summary>
    /// includeContent defaults to false. C# compiles an optional parameter's default into each call
    /// site, so changing it here needs callers to be rebuilt.
    /// </summary>
    CompanyStandard CopyCompany(CompanyStandard source, string name, bool includeContent = false);
    XPCollection<CompanyStandard> GetCompanies();
    /// <summary>
    /// LoadCompany returns the interface, and LoadCompanyEntity returns the entity. Both take an
    /// explicit XPO Session.
    /// </summary>
    ICompanyStandard LoadCompany(Guid id, Session session);
    CompanyStandard LoadCompanyEntity(Guid id, Session session);
    CompanyStandard GetCompanyById(Guid id);
    Library GetLibraryForCompany(Guid companyId, Session session);
    CompanyStandard GetCompanyByCode(string code);
    bool IsCompanyInUse(ICompanyStandard company);
    void ResetCompanies();
    void ApplyLanguage(ILanguage language);
    void RecreateBranchInfo();
}
