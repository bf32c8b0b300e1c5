/*
 * Declares two licensing contracts built on the LicenseSpring client library. The internal gateway
 * exposes the library's license manager and license and wraps activation token, offline,
 * deactivation, reset and save calls. The public registry offers activation by key and user name,
 * license lookup and feature checks.
 */
using LicenseSpring;

namespace Fentavex.TypicalManager.Services
{
    internal interface ILicenseGateway
    {
        LicenseSpring.ILicenseManager LicenseManager { get; }
        LicenseSpring.ILicense License { get; }
        /// <summary>
        /// Takes ExtendedOptions and returns the same manager type that the LicenseManager property
        /// exposes.
        /// </summary>
        LicenseSpring.ILicenseManager InitializeLicenseManager(LicenseSpring.ExtendedOptions options);
        string GetLicenseKey();
        string GetDeviceId();
        /// <summary>
        /// Takes the license explicitly instead of using the License property.
        /// </summary>
        LicenseSpring.ILicenseFeature GetLicenseFeature(LicenseSpring.ILicense license, string featureCode);
        string GetActivationToken();
        LicenseSpring.ILicenseID GetLicenseId(string licenseKey);
        bool IsTrialLicense();
        void SetOfflineMode(bool offline);
        void Deactivate();
        void ResetLicense();
        void RefreshLicenseState();
        void SaveLicense();
    }

    public interface ILicenseRegistry
    {
        /// <summary>
        /// Returns a bool for the outcome of the activation.
        /// </summary>
        bool TryActivate(string licenseKey, string userName);
        LicenseSpring.ILicense FindLicense(string licenseKey);
        bool HasFeature(string featureCode);
        bool IsLicenseValid();
    }
}
