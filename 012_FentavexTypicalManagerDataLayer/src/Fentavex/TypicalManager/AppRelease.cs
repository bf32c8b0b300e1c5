namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Application version string, built at compile time.
    /// </summary>
    internal static class AppRelease
    {
        private const string RELEASE_VERSION = "5.1"; // Major quarter releases and bug fix release
        private const string DEV_YEAR = "24"; // 2-digit style, yy
        private const string SPRINT = "07"; //Increases gradually from January
        private const string UPGRADES = "0"; // Changes upon DB release or new major release
        /// <summary>
        /// For example "5.1" + "." + "24" + "07" + "." + "0" gives "5.1.2407.0".
        /// </summary>
        internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;
    }
}
