/*
 * Turns business-layer company standards and projects into API wrappers, one wrapper per item,
 * with no filtering or deduplication. GetProjects asks the XPO collection service for a standard's
 * projects. The converter also gives lazy access to the license manager.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Api.ApplicationService;

internal class ApiContextConverter
{
    #region Fields

    private ITMLicenseManager fLicenseManager;
    
    /// <summary>
    /// Resolved on first use and kept for this converter instance only, so each newly created
    /// converter resolves it again.
    /// </summary>
    public ITMLicenseManager LicenseManager => fLicenseManager ??= ServiceLocator.Resolve<ITMLicenseManager>();

    #endregion
    
    internal List<ApiCompanyStandard> GetCompanyStandards(IEnumerable<BusinessLayer.BusinessObjects.CompanyStandard> companyStandards)
    {
        // ToList runs the Select at once, so all wrappers exist before the method returns; a null
        // sequence throws.
        return companyStandards.Select(GetCompanyStandard).ToList();
    }
    
    internal List<ApiProject> GetProjects(BusinessLayer.BusinessObjects.CompanyStandard companyStandard)
    {
        IXpoCollectionService xpoCollectionService = ServiceLocator.Resolve<IXpoCollectionService>();
        // Items keep the order in which the collection service returns them.
        return xpoCollectionService.GetCompanyStandardProjects(companyStandard).Select(GetProject).ToList();
    }

    private ApiProject GetProject(BusinessLayer.BusinessObjects.Project project)
    {
        return new ApiProject(project);
    }
    
    private ApiCompanyStandard GetCompanyStandard(BusinessLayer.BusinessObjects.CompanyStandard companyStandard)
    {
        return new ApiCompanyStandard(companyStandard);
    }
}
