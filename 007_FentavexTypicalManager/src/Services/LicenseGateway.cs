/*
 * Holds a lazily created licence manager and the licence last read from it, and stores the licence
 * key in a file under the user's application data. RefreshLicenseState reads the current licence,
 * and Deactivate releases it using the offline flag. ResetLicense drops both, so the next use
 * builds a new manager.
 */
using System;
using System.IO;
using App;
using LicenseSpring;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// The licence server's manager and the licence it holds.
	/// </summary>
	internal sealed class LicenseGateway : ILicenseGateway
	{
		private readonly ILicenseManagerFactory fFactory;
		private LicenseSpring.ILicenseManager fLicenseManager;
		private bool fOffline;

		public LicenseGateway(ILicenseManagerFactory factory)
		{
			fFactory = factory;
		}

		/// <summary>
		/// First access builds a manager with default options; later reads return the same one
		/// until ResetLicense clears it.
		/// </summary>
		public LicenseSpring.ILicenseManager LicenseManager => fLicenseManager ?? InitializeLicenseManager(new ExtendedOptions());

		public ILicense License { get; private set; }

		public LicenseSpring.ILicenseManager InitializeLicenseManager(ExtendedOptions options)
		{
			var name = typeof(LicenseGateway).Assembly.GetName();
			// The configuration carries this assembly's name and version, and the created manager
			// replaces any earlier one.
			return fLicenseManager = fFactory.CreateLicenseManager(new Configuration(LicenseFiles.LicenseKeys.ApiKey, string.Empty, LicenseFiles.LicenseKeys.ProductToken, name.Name, name.Version.ToString(), options));
		}

		public string GetLicenseKey() => License?.Key();

		public string GetDeviceId() => Environment.MachineName;

		public ILicenseFeature GetLicenseFeature(ILicense license, string featureCode) => license?.Feature(featureCode);

		public string GetActivationToken() => License?.Key();

		public ILicenseID GetLicenseId(string licenseKey) => LicenseID.FromKey(licenseKey);

		public bool IsTrialLicense() => false;

		public void SetOfflineMode(bool offline)
		{
			fOffline = offline;
		}

		public void Deactivate()
		{
			// The flag from SetOfflineMode is passed to Release; without a licence nothing is
			// released, but the licence is cleared either way.
			License?.Release(fOffline);
			License = null;
		}

		public void ResetLicense()
		{
			License = null;
			fLicenseManager = null;
		}

		public void RefreshLicenseState()
		{
			// Goes through LicenseManager, so after a reset this also builds a new manager.
			License = LicenseManager.CurrentLicense();
		}

		/// <summary>
		/// Keeps the key in the user's key file for the next start.
		/// </summary>
		public void SaveLicense()
		{
			var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), LicenseFiles.ApplicationFolder);
			Directory.CreateDirectory(folder);
			// Without a licence an empty file is written, which overwrites any key saved before.
			File.WriteAllText(Path.Combine(folder, LicenseFiles.LicenseFileNames.LicenseKeyFile), GetLicenseKey() ?? string.Empty);
		}
	}
}
