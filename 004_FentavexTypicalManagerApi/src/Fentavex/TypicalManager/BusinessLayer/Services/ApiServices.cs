using System.Collections.Generic;
using App;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Services;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.Services
{
    /// <summary>
    /// The projects of a company standard.
    /// </summary>
    public class XpoCollectionService : IXpoCollectionService
    {
        public IEnumerable<Project> GetCompanyStandardProjects(CompanyStandard companyStandard) => companyStandard.Projects;
    }

    /// <summary>
    /// The licence modules of the logged-in user, as the session's user context holds them.
    /// </summary>
    public class UserPermissionService : IUserPermissionService
    {
        public bool HasModulePermission(ModulePermission modulePermission) => ServiceLocator.Resolve<ICurrentUserContext>().HasModulePermission(modulePermission);
    }

    /// <summary>
    /// Tracks a connect of the add-in when the analytics tracker is on.
    /// </summary>
    public class AnalyticsLicenseContext : IAnalyticsLicenseContext
    {
        public void Track() => AnalyticsTracking.AnalyticsService?.TrackEvent("Api", "Connect");
    }
}
