using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.BusinessLayer.Interfaces.Services
{
    /// <summary>
    /// Collections of stored objects that the API lists.
    /// </summary>
    public interface IXpoCollectionService
    {
        IEnumerable<Project> GetCompanyStandardProjects(CompanyStandard companyStandard);
    }
}
