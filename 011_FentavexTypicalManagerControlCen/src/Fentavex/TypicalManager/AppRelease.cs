namespace Fentavex.TypicalManager
{
	/// <summary>
	/// Application release string; for example 5.1, year 24, sprint 07, upgrade 0 give
	/// "5.1.2407.0".
	/// </summary>
	internal static class AppRelease
	{
		private const string RELEASE_VERSION = "5.1";
		private const string DEV_YEAR        = "24";
		private const string SPRINT          = "07";
		private const string UPGRADES        = "0";

		internal const string Version = RELEASE_VERSION + "." //5.1
		                                + DEV_YEAR + SPRINT //2407 (Sprint Preferred Release Datecode)
		                                + "." + UPGRADES;   //x (number of upgrades during this sprint)
	}

	/// <summary>
	/// Database schema release, kept separate from the application release; here it gives
	/// "5.1.2402.1".
	/// </summary>
	internal static class DatabaseRelease
	{
		private const string RELEASE_VERSION = "5.1";
		private const string DEV_YEAR = "24";
		private const string SPRINT = "02";
		private const string UPGRADES = "1";

		internal const string Version = RELEASE_VERSION + "." //5.1
										+ DEV_YEAR + SPRINT //2402 (Sprint Preferred Release Datecode)
										+ "." + UPGRADES;   //x (number of upgrades during this sprint)
	}
}
