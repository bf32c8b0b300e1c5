/*
 * Stores the company standard repository it is given, after passing it through
 * ArgumentGuard.CastAs with a resource message, and exposes it to this class only through
 * CompanyStandardService.
 */
namespace Fentavex.TypicalManager.Services
{
    public sealed partial class CompanyStandardHost : IFilteredTemplateProvider
    {
        private readonly ICompanyStandardRepository companyStandardRepository;

        public CompanyStandardHost(ICompanyStandardRepository companyStandardRepository)
        {
            this.companyStandardRepository = ArgumentGuard.CastAs<ICompanyStandardRepository>(companyStandardRepository, ResourceStrings.GetMessage(1835));
        }

        private ICompanyStandardRepository CompanyStandardService => companyStandardRepository;
    }
}
