/*
 * Converts business-layer company standards and projects into API wrapper objects, and gives lazy
 * access to the license manager. CompanyStandard.Projects calls GetProjects, so every read of that
 * property wraps the standard's projects again.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Container;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;

namespace Fentavex.TypicalManager.Api.ApplicationService;

internal static class ApplicationServiceHelper
{
    private static ITMLicenseManager fLicenseManager;

    public static ITMLicenseManager LicenseManager
    {
        get
        {
            // The license manager is resolved from the service locator on the first read only.
            // Later reads return the cached instance.
            fLicenseManager ??= ServiceLocator.Resolve<ITMLicenseManager>();

            return fLicenseManager;
        }
    }

    /// <summary>
    /// Keeps the input order and builds a new list of new wrappers on each call. Nothing is cached
    /// between calls.
    /// </summary>
    internal static List<CompanyStandard> GetCompanyStandards(IList<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard> companyStandards)
    {
        return companyStandards.Select(GetCompanyStandard).ToList();
    }

    private static CompanyStandard GetCompanyStandard(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard)
    {
        return new CompanyStandard(companyStandard);
    }

    internal static List<Project> GetProjects(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard)
    {
        return companyStandard.Projects.Select(GetProject).ToList();
    }

    private static Project GetProject(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project)
    {
        return new Project(project);
    }
}
