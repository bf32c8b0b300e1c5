namespace Fentavex.TypicalManager
{
	/// <summary>
	/// The same format as the application version. These values give "5.1.2402.1", which is kept
	/// separate from the application version.
	/// </summary>
	internal static class DatabaseRelease
	{
		#region Constants

		/// <summary>
		///     Release version of the database.
		/// </summary>
		private const string RELEASE_VERSION = "5.1";

		/// <summary>
		///     The year of development.
		/// </summary>
		private const string DEV_YEAR = "24";

		/// <summary>
		///     The sprint of the release.
		/// </summary>
		private const string SPRINT = "02";

		/// <summary>
		///     Minor release upgrade.
		/// </summary>
		private const string UPGRADES = "1";

		/// <summary>
		///     Whole version string which represents the database release version.
		/// </summary>
		internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;

		#endregion Constants
	}
}
