using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    /// <summary>
    /// The company standards of the connected database and the one the logged-in user has selected.
    /// </summary>
    public interface ICommunicationService
    {
        XPCollection<CompanyStandard> GetAllCompanyStandards();

        bool GetSelectedCSForLoggedInUser(CompanyStandard companyStandard);

        void SetSelectedCSForLoggedInUser(CompanyStandard companyStandard);
    }
}
