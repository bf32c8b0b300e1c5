using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Services.Singleton;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.BusinessLayer.Services
{
    /// <summary>
    /// The company standards of the connected database (the API lists them at connect) and the standard of the active project,
    /// or the active company standard when no project is active (the client's library screens).
    /// </summary>
    public class CompanyStandardService : ICompanyStandardService
    {
        public CompanyStandard CompanyStandard => CurrentStandard;

        public CompanyStandard CurrentStandard => (ServiceLocator.Resolve<IProjectService>().ActiveProject as Project)?.CompanyStandard ?? ServiceLocator.Resolve<Fentavex.TypicalManager.Services.ICompanyStandardRepository>().Get;

        public IEnumerable<CompanyStandard> GetCompanyStandards() => new XPCollection<CompanyStandard>(PersistentCriteriaEvaluationBehavior.InTransaction, Singleton<BusinessSingleService>.Instance.Data.UnitOfWork, null);

        public void EnsureArticleSettingExist(CompanyStandard companyStandard)
        {
            if (!companyStandard.ArticleSettings.Any())
                companyStandard.ArticleSettings.Add(new ArticleSetting(companyStandard.Session));
        }
    }
}
