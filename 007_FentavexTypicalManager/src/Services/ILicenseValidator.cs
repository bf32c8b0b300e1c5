using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;


namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Extends ITmLicense with calls that refresh the license, report its status as text and
    /// validate it, returning a ValidationResultDto; the interface is internal to the assembly.
    /// </summary>
    internal interface ILicenseValidator : Fentavex.TypicalManager.Interface.BusinessLayer.Licensing.ITmLicense
    {
        void RefreshLicense();
        string GetLicenseStatus();
        Fentavex.TypicalManager.Interface.Utils.Dto.ValidationResultDto ValidateLicense();
    }
}
