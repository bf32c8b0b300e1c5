/*
 * Carries a license key that is read-only once the args are constructed.
 */
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    public class CreateLicenseFileEventArgs : EventArgs
    {
        public CreateLicenseFileEventArgs(string licenseKey)
        {
            LicenseKey = licenseKey;
        }

        public string LicenseKey { get; }
    }
}
