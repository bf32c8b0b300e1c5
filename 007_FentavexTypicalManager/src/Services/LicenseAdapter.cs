namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// Adds no members of its own.
	/// </summary>
	internal class LicenseAdapter : ILicenseManagerFactory
	{
	}
}
