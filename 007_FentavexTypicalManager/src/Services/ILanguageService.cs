/*
 * Declares the language service. It exposes a default language, finds languages by code, lists and
 * reloads them, and gets, sets or removes the language of a project or a company standard. Other
 * members translate a text item within a DevExpress XPO Session, import a language within an XPO
 * UnitOfWork, add or delete languages, and check whether a language is in use.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    public interface ILanguageService
    {
        ILanguage DefaultLanguage { get; }

        #region language

        bool IsLanguageUsedByProject(IProject project);

        IEnumerable<BusinessLayer.BusinessObjects.Language> GetLanguages();

        IEnumerable<BusinessLayer.BusinessObjects.Language> GetAll();

        ILanguage GetSystemLanguage();

        ILanguage GetCurrentLanguage();

        ILanguage GetDefaultLanguage();

        bool IsLanguageAvailable(ApplicationLevel level);

        /// <summary>
        /// This overload has no company standard; the next one takes the same code plus an
        /// ICompanyStandard.
        /// </summary>
        ILanguage FindLanguage(string code);

        ILanguage FindLanguage(string code, ICompanyStandard companyStandard);

        IEnumerable<ILanguage> GetLanguageList();

        /// <summary>
        /// Takes the concrete Language class and a caller-supplied XPO Session, where most members
        /// here work with the ILanguage interface.
        /// </summary>
        ITextTranslatedValue
            GetTranslatedText(ITextItem textItem, BusinessLayer.BusinessObjects.Language language, Session session);

        /// <summary>
        /// Both takes and returns the concrete Language class, and works within the XPO UnitOfWork
        /// passed in by the caller.
        /// </summary>
        BusinessLayer.BusinessObjects.Language ImportLanguage(UnitOfWork unitOfWork, ITransferInfo transferInfo,
            BusinessLayer.BusinessObjects.Language language);

        ILanguage GetProjectLanguage(IProject project);

        ILanguage GetProjectLanguage(ICompanyStandard companyStandard);

        void SetProjectLanguage(IProject project, ILanguage language);

        void SetProjectLanguage(ICompanyStandard companyStandard, ILanguage language);

        void ReloadLanguages();

        /// <summary>
        /// There are three RemoveLanguage overloads: one by project, one by company standard and
        /// one by the language itself. DeleteLanguage below is a separate member that takes the
        /// concrete Language class.
        /// </summary>
        void RemoveLanguage(IProject project);

        void RemoveLanguage(ICompanyStandard companyStandard);

        void RemoveLanguage(ILanguage language);

        bool IsLanguageInUse(ILanguage language);

        void InitializeCompanyLanguages(BusinessLayer.BusinessObjects.CompanyStandard companyStandard);

        void
            AddCompanyLanguage(
                BusinessLayer.BusinessObjects.CompanyStandard companyStandard,
                BusinessLayer.BusinessObjects.Language language);

        void DeleteLanguage(BusinessLayer.BusinessObjects.Language language);

        /// <summary>
        /// The active company standard's languages with changes not yet saved.
        /// </summary>
        IEnumerable<BusinessLayer.BusinessObjects.Language> GetModifiedLanguages();

        /// <summary>
        /// Adds the language to the active company standard.
        /// </summary>
        void AddLanguage(BusinessLayer.BusinessObjects.Language language);

        #endregion
    }
}
