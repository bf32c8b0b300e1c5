using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Deleting company standards needs a valid licence (the licence manager's answer is an error otherwise); a
    /// standard that projects use is then deleted only after a warning naming it.
    /// </summary>
    internal sealed class LicenseService : ILicenseService
    {
        private readonly ITMLicenseManager fLicenseManager;
        private readonly ICompanyStandardRepository fRepository;

        public LicenseService(ITMLicenseManager licenseManager, ICompanyStandardRepository repository)
        {
            fLicenseManager = licenseManager;
            fRepository = repository;
        }

        public LicenseCheckResult CheckDeleteCompanyStandard(IEnumerable<ICompanyStandard> companyStandards)
        {
            var licence = fLicenseManager.ValidateLicense();
            if (licence != null && licence.IsCritical)
            {
                return new LicenseCheckResult(true, false, licence.Message);
            }

            var used = companyStandards.Where(fRepository.IsCompanyInUse).Select(c => c.Name).ToList();
            return new LicenseCheckResult(false, used.Count > 0, string.Join(", ", used));
        }
    }
}
