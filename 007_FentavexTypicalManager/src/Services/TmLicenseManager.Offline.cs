using System;

using LicenseSpring;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// The offline activation of the licence, through the licensing SDK's offline calls.
	/// </summary>
	internal partial class TmLicenseManager
	{
		/// <summary>
		/// False when the SDK refuses to write the activation request.
		/// </summary>
		public override bool CreateOfflineLicenceActivationFile(string licenseKey, string filePath)
		{
			try
			{
				return LicenseManager.GetOfflineActivationFile(LicenseID.FromKey(licenseKey), filePath) != null;
			}
			catch (LicenseSpringException)
			{
				return false;
			}
		}

		/// <summary>
		/// False, with the SDK's message, when the licence file is refused.
		/// </summary>
		public override bool ReadOfflineLicenseFile(string filePath, out string message)
		{
			message = null;
			try
			{
				return LicenseManager.ActivateLicenseOffline(filePath) != null && IsLicenseValid;
			}
			catch (LicenseSpringException e)
			{
				message = e.Message;
				return false;
			}
		}

		public override bool AnyActiveLicense()
		{
			return LicenseInfo != null && IsLicenseValid;
		}

		/// <summary>
		/// Releases the active licence offline; false when there is none.
		/// </summary>
		public override bool CreateOfflineLicenceDeactivationFile(string filePath)
		{
			return AnyActiveLicense() && LicenseInfo.Release(true);
		}
	}
}
