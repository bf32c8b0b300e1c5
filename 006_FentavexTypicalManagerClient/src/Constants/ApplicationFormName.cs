/*
 * Title strings for the forms that show and select the company standard.
 */
namespace Fentavex.TypicalManager.Client.Constants
{
    internal static class ApplicationFormName
    {
        public const string CompanyStandard = "Company standard";
        public const string SelectCompanyStandard = "Select company standard";
    }
}
