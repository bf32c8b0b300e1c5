/*
 * Checks that the held report has a name and a user name.
 */
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ReportHolder
    {
        /// <summary>
        /// A blank or whitespace name gives the looked-up message; otherwise Create receives null.
        /// </summary>
        public ValidationResultDto TestName() => ValidationResultDto.Create(string.IsNullOrWhiteSpace(mReport.Name) ? MessageCatalog.Lookup("The name of a report cannot be empty") : null);

        public ValidationResultDto TestUserName() => ValidationResultDto.Create(string.IsNullOrWhiteSpace(mReport.UserName) ? MessageCatalog.Lookup("The user of a report cannot be empty") : null);
    }
}
