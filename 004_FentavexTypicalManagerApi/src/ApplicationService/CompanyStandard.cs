/*
 * Exposes a business-layer company standard to API callers as a read-only name plus its projects.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Api.ApplicationService;

public sealed class CompanyStandard
{
    private readonly Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard fCompanyStandard;

    internal CompanyStandard(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard companyStandard)
    {
        fCompanyStandard = companyStandard;
    }

    public string Name => fCompanyStandard.Name;

    /// <summary>
    /// Each read returns a fresh list of fresh Project wrappers. Items added to the list, or to one
    /// wrapper's ElectricalLocations, are not seen on the next read.
    /// </summary>
    public List<Project> Projects
    {
        get { return ApplicationServiceHelper.GetProjects(fCompanyStandard); }
    }
}
