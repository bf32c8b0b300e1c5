using System;
using LicenseSpring;

namespace Fentavex.TypicalManager.Services
{
    internal partial class RestrictionConstants
    {
        /// <summary>
        /// The licence checks are the kernel's licence manager's; these constants add nothing to them.
        /// </summary>
        private static ILicenseManager2 Manager => ServiceLocator.Get<ILicenseManager2>();

        public string ResolveLicenseToken(string key) => Manager.ResolveLicenseToken(key);

        public void ApplyLicense(ILicense license) => Manager.ApplyLicense(license);

        public bool IsLicenseValidAt(ILicense license, DateTime date) => Manager.IsLicenseValidAt(license, date);

        public bool HasFeature(ILicense license, string featureCode) => Manager.HasFeature(license, featureCode);
    }
}
