using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Rules for creating a company standard: a name is required and must not be taken.
    /// </summary>
    public class CompanyStandardService
    {
        private readonly ICompanyStandardRepository fRepository;

        public CompanyStandardService(ICompanyStandardRepository repository)
        {
            fRepository = repository;
        }

        public string ValidateToCreateNewCompanyStandard(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) { return MessageCatalog.Lookup(App.ResourceKeys.Input_RequiredField); }

            return fRepository.FindCompanyByName(name) == null ? null : MessageCatalog.Lookup("A company standard with this name already exists");
        }
    }
}
