using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Licensing
{
    /// <summary>
    /// Front for license login, validation and expiry, per module permission too.
    /// </summary>
    public interface ITMLicenseManager
    {
        LicenseInfo LicenseInfo { get;  }
        /// <summary>
        /// When EmptyExpirationDate is true, ExpirationDate carries no limit.
        /// </summary>
        bool EmptyExpirationDate { get; }
        bool HasLicenseException { get; }
        DateTime ExpirationDate { get; }

        DateTime GetKeyTime();
        IValidationResult ValidateLicense();
        
        /// <summary>
        /// Tries to log into the TMLicenseManager with a license key.
        /// </summary>
        /// <remarks>
        /// Loads all license information when successful. If it is not successful then only the
        /// 'LicenseType' and the 'IsLogged' fields are updated.
        /// This method doesn't throws an exception in case the login code is wrong, it only indicates the failure by
        /// returning 'false'. Every other type of exception is not catched by the method.
        /// </remarks>
        /// <param name="licenseKey">The key with which the login should be done.</param>
        /// <returns>A Value indicating if the login was successful</returns>
        IValidationResult Login(string licenseKey);
        /// <summary>
        /// Overload limits the login to one module permission.
        /// </summary>
        IValidationResult Login(string licenseKey, ModulePermission modulePermission);

        void Logout();

        /// <summary>
        /// Expiry per module may differ from the overall ExpirationDate.
        /// </summary>
        DateTime GetExpirationDateByModulePermission(ModulePermission modulePermission);
        bool IsExpirationDateEmptyByModulePermission(ModulePermission modulePermission);
        string GetLicenseSpringLicenseKey();

        /// <summary>
        /// The offline activation: writes the activation request of the key, reads a licence file back, tells whether
        /// a licence is active, and writes the deactivation file of the active one.
        /// </summary>
        bool CreateOfflineLicenceActivationFile(string licenseKey, string filePath);
        bool ReadOfflineLicenseFile(string filePath, out string message);
        bool AnyActiveLicense();
        bool CreateOfflineLicenceDeactivationFile(string filePath);
    }
}
