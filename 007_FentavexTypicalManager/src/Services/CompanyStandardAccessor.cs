/*
 * Gives static access to the active company of the current ServiceHub context, cast to the
 * business-layer CompanyStandard; any other type yields null.
 */
namespace Fentavex.TypicalManager.Services
{
    public static class CompanyStandardAccessor
    {
        public static Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard CompanyStandard
        {
            get
            {
                return ContextAccessor<ServiceHub>.Current.CompanyStandardRepository.ActiveCompany as Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard;
            }
        }
    }
}
