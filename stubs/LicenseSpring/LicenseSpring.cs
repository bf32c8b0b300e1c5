// Stand-in for the LicenseSpring licensing SDK (namespace LicenseSpring): a licence server that always refuses.
// Every activation (key, user login, offline file) throws LicenseSpringException, no licence is ever held, and no call
// leaves the machine.
using System;

namespace LicenseSpring
{
	public class LicenseSpringException : Exception
	{
		public LicenseSpringException(string message) : base(message) { }
	}

	public class ExtendedOptions
	{
		public bool CollectNetworkInfo { get; set; }
	}

	public class Configuration
	{
		public Configuration(string apiKey, string sharedKey, string productCode, string appName, string appVersion, ExtendedOptions extendedOptions = null)
		{
			ExtendedOptions = extendedOptions ?? new ExtendedOptions();
		}

		public ExtendedOptions ExtendedOptions { get; }
	}

	public interface ILicenseID
	{
		string Key { get; }
		string User { get; }
	}

	public sealed class LicenseID : ILicenseID
	{
		private LicenseID(string key, string user)
		{
			Key = key;
			User = user;
		}

		public string Key { get; }
		public string User { get; }

		public static LicenseID FromKey(string key) => new LicenseID(key, null);

		public static LicenseID FromUser(string user, string password) => new LicenseID(null, user);
	}

	public class Customer
	{
		public string Company { get; set; }
	}

	public class ProductDetails
	{
		public string ProductName { get; set; }
	}

	public interface ILicenseFeature
	{
		string Code { get; }
		DateTime ExpiryDate { get; }
		bool IsExpired();
	}

	public delegate void LicenseWatchdogCallback(LicenseSpringException exception);

	/// <summary>
	/// A licence as the SDK hands it out; this stand-in never hands one out.
	/// </summary>
	public interface ILicense
	{
		string Key();
		Customer Owner();
		ProductDetails GetProductDetails();
		bool IsValid();
		bool IsFloating();
		bool IsOfflineActivated();
		DateTime ValidityPeriod();
		ILicenseFeature Feature(string featureCode);
		void SetupLicenseWatchdog(LicenseWatchdogCallback callback, int timeoutMinutes);
		bool Release(bool offline);
	}

	public interface ILicenseManager
	{
		void Initialize(Configuration configuration);
		ILicense ActivateLicense(ILicenseID licenseId);
		ILicense ActivateLicenseOffline(string filePath);
		string GetOfflineActivationFile(ILicenseID licenseId, string filePath);
		ILicense CurrentLicense();
	}

	public sealed class LicenseManager : ILicenseManager
	{
		private static readonly LicenseManager fInstance = new LicenseManager();
		private Configuration fConfiguration;

		public static LicenseManager GetInstance() => fInstance;

		public void Initialize(Configuration configuration) => fConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));

		public ILicense ActivateLicense(ILicenseID licenseId) => throw Refusal(licenseId?.Key ?? licenseId?.User);

		public ILicense ActivateLicenseOffline(string filePath) => throw Refusal(filePath);

		public string GetOfflineActivationFile(ILicenseID licenseId, string filePath) => throw Refusal(licenseId?.Key);

		/// <summary>
		/// No licence is ever activated, so there is none to return.
		/// </summary>
		public ILicense CurrentLicense() => null;

		private LicenseSpringException Refusal(string what)
		{
			if (fConfiguration == null)
				return new LicenseSpringException("License manager is not initialized.");
			return new LicenseSpringException($"License '{what}' refused: no licence server available.");
		}
	}
}
