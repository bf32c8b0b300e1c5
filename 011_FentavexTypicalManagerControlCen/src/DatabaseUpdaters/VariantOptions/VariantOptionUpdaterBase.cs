/*
 * Base for the variant option updaters: the constructor passes each argument to VerifyParameter
 * and then stores the company standard and migration service for derived updaters.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions
{
    using Ninject;
    using TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal abstract partial class VariantOptionUpdaterBase
    {
        internal VariantOptionUpdaterBase(ICompanyStandard companyStandard, IVariantOptionMigrationService migrationService)
        {
            this.VerifyParameter(()=>companyStandard);
            this.VerifyParameter(()=>migrationService);

            CompanyStandard = companyStandard;
            MigrationService = migrationService;
        }

        protected ICompanyStandard CompanyStandard { get; }
    }
}
