using System;
using LicenseSpring;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// Checks a licence and its features on this device.
	/// </summary>
	internal sealed class DeviceLicenseManager : ILicenseManager2
	{
		public string ResolveLicenseToken(string key) => key;

		/// <summary>
		/// A licence that is not valid is refused.
		/// </summary>
		public void ApplyLicense(ILicense license)
		{
			if (license == null || !license.IsValid())
				throw new LicenseSpringException("The licence is not valid.");
		}

		public bool IsLicenseValidAt(ILicense license, DateTime date)
			=> license != null && license.IsValid() && (license.ValidityPeriod() == default || license.ValidityPeriod() >= date);

		public bool HasFeature(ILicense license, string featureCode)
			=> license?.Feature(featureCode) is ILicenseFeature feature && !feature.IsExpired();
	}
}
