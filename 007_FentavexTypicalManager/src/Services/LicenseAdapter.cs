/*
 * Builds a LicenseSpring license manager by taking the instance returned by
 * LicenseManager.GetInstance and initializing it with the given configuration.
 */
namespace Fentavex.TypicalManager.Services
{
	internal class LicenseAdapter : ILicenseManagerFactory
	{
		public LicenseSpring.ILicenseManager CreateLicenseManager(LicenseSpring.Configuration configuration)
		{
			var manager = LicenseSpring.LicenseManager.GetInstance();
			manager.Initialize(configuration);
			return manager;
		}
	}
}
