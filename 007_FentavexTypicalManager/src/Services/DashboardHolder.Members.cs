/*
 * Checks a dashboard's name and user name: a null, empty or whitespace-only value gives the
 * looked-up message, and otherwise Create gets null.
 */
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    internal partial class DashboardHolder
    {
        public ValidationResultDto ValidateName() => ValidationResultDto.Create(string.IsNullOrWhiteSpace(mDashboard.Name) ? MessageCatalog.Lookup("The name of a dashboard cannot be empty") : null);

        public ValidationResultDto ValidateUserName() => ValidationResultDto.Create(string.IsNullOrWhiteSpace(mDashboard.UserName) ? MessageCatalog.Lookup("The user of a dashboard cannot be empty") : null);
    }
}
