using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The company standards and the one in use.
    /// </summary>
    public interface ICompanyStandardService
    {
        CompanyStandard CompanyStandard { get; }

        CompanyStandard CurrentStandard { get; }

        IEnumerable<CompanyStandard> GetCompanyStandards();

        void EnsureArticleSettingExist(CompanyStandard companyStandard);
    }
}
