using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services;

internal partial class LanguageContext
{
    private CompanyStandard ActiveCompany => serviceContainer.DataContext.CompanyStandard;

    /// <summary>
    /// The active company standard's chosen language, else its first one.
    /// </summary>
    public ILanguage DefaultLanguage => ActiveCompany?.SelectedLanguage ?? GetLanguages().FirstOrDefault();

    public ILanguage GetDefaultLanguage() => DefaultLanguage;

    public ILanguage GetSystemLanguage() => GetDefaultLanguage();

    public IEnumerable<Language> GetAll() => GetLanguages();

    /// <summary>
    /// The context's language, else the active project's, else the default one.
    /// </summary>
    public ILanguage GetCurrentLanguage() => ContextLanguage ?? serviceContainer.DataContext.Project?.SelectedLanguage ?? DefaultLanguage;

    public bool IsLanguageUsedByProject(IProject project) => project.SelectedLanguage != null;

    public IEnumerable<Language> GetLanguages() => ActiveCompany?.Languages ?? Enumerable.Empty<Language>();

    public IEnumerable<ILanguage> GetLanguageList() => GetLanguages();

    public IEnumerable<Language> GetModifiedLanguages() => GetLanguages().Where(l => l.Session.GetObjectsToSave().Cast<object>().Contains(l));

    public void AddLanguage(Language language) => AddCompanyLanguage(ActiveCompany, language);

    /// <summary>
    /// In an active project the project needs a language; elsewhere (also the project list before any project is active)
    /// the company standard needs one.
    /// </summary>
    public bool IsLanguageAvailable(ApplicationLevel level)
        => level == ApplicationLevel.Project && serviceContainer.DataContext.Project != null ? serviceContainer.DataContext.Project?.SelectedLanguage != null : GetLanguages().Any();

    public ILanguage FindLanguage(string code) => FindLanguage(code, ActiveCompany);

    public ILanguage FindLanguage(string code, ICompanyStandard companyStandard)
        => companyStandard?.Languages.FirstOrDefault(l => string.Equals(((Language)l).CultureKey, code, StringComparison.OrdinalIgnoreCase));

    public ITextTranslatedValue GetTranslatedText(ITextItem textItem, Language language, Session session)
        => session.FindObject<TextTranslatedValue>(CriteriaOperator.Parse("TextItem = ? And Language = ?", textItem, language));

    /// <summary>
    /// The language is copied into the unit of work through the transfer.
    /// </summary>
    public Language ImportLanguage(UnitOfWork unitOfWork, ITransferInfo transferInfo, Language language) => new Language(unitOfWork, language, transferInfo);

    public ILanguage GetProjectLanguage(IProject project) => project.SelectedLanguage;

    public ILanguage GetProjectLanguage(ICompanyStandard companyStandard) => companyStandard.SelectedLanguage;

    public void SetProjectLanguage(IProject project, ILanguage language) => project.SetSelectedLanguage(language);

    public void SetProjectLanguage(ICompanyStandard companyStandard, ILanguage language) => companyStandard.SetSelectedLanguage(language);

    public void ReloadLanguages() => ActiveCompany?.Languages.Reload();

    public void RemoveLanguage(IProject project) => project.SetSelectedLanguage(null);

    public void RemoveLanguage(ICompanyStandard companyStandard) => companyStandard.SetSelectedLanguage(null);

    public void RemoveLanguage(ILanguage language) => ((Language)language).CompanyStandard?.Languages.Remove((Language)language);

    /// <summary>
    /// A project or a company standard speaks it, or a text is translated into it.
    /// </summary>
    public bool IsLanguageInUse(ILanguage language)
    {
        var entity = (Language)language;
        return entity.TextTranslatedValues.Any() || entity.CompanyStandard?.SelectedLanguage == entity
               || new XPCollection<Project>(entity.Session, CriteriaOperator.Parse("SelectedLanguage = ?", entity)).Any();
    }

    /// <summary>
    /// A company standard without languages gets the user's culture as its language.
    /// </summary>
    public void InitializeCompanyLanguages(CompanyStandard companyStandard)
    {
        if (companyStandard.Languages.Any())
            return;
        var culture = CultureInfo.CurrentUICulture;
        var language = new Language(companyStandard.Session) { Name = culture.EnglishName, CultureKey = culture.Name };
        AddCompanyLanguage(companyStandard, language);
        companyStandard.SetSelectedLanguage(language);
    }

    public void AddCompanyLanguage(CompanyStandard companyStandard, Language language) => companyStandard.Languages.Add(language);

    public void DeleteLanguage(Language language) => language.Delete();
}
