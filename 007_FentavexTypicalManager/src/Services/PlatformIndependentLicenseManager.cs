/*
 * Declares a public license lookup with registration, a lookup that reports a message through an
 * out parameter, a feature check and a validity check, and an internal factory that builds a
 * LicenseSpring license manager from a configuration.
 */
using LicenseSpring;

namespace Fentavex.TypicalManager.Services
{
    public interface ILicenseLookup
    {
        bool Register(string licenseKey, string userName);
        /// <summary>
        /// message is an out parameter, so the caller gets text along with the bool result.
        /// </summary>
        bool TryGetLicense(string licenseKey, out string message);
        bool HasLicenseFeature(string featureCode);
        bool IsLicenseValid();
    }

    internal interface ILicenseManagerFactory
    {
        LicenseSpring.ILicenseManager CreateLicenseManager(LicenseSpring.Configuration configuration);
    }
}
