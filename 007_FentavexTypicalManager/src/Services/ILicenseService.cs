using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    public interface ILicenseService
    {
        LicenseCheckResult CheckDeleteCompanyStandard(IEnumerable<ICompanyStandard> companyStandards);
    }

    /// <summary>
    /// An error forbids the action; a warning asks first, with Message naming what is affected.
    /// </summary>
    public class LicenseCheckResult
    {
        public LicenseCheckResult(bool hasError, bool hasWarning, string message)
        {
            HasError = hasError;
            HasWarning = hasWarning;
            Message = message;
        }

        public bool HasError { get; }
        public bool HasWarning { get; }
        public string Message { get; }
    }
}
