using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Deleting a company standard that projects use is allowed after a warning naming them.
    /// </summary>
    internal sealed class LicenseService : ILicenseService
    {
        private readonly ICompanyStandardRepository fRepository;

        public LicenseService(ICompanyStandardRepository repository)
        {
            fRepository = repository;
        }

        public LicenseCheckResult CheckDeleteCompanyStandard(IEnumerable<ICompanyStandard> companyStandards)
        {
            var used = companyStandards.Where(fRepository.IsCompanyInUse).Select(c => c.Name).ToList();
            return new LicenseCheckResult(false, used.Count > 0, string.Join(", ", used));
        }
    }
}
