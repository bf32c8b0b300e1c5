namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Database release version, kept separate from the application version.
    /// </summary>
    internal static class DatabaseRelease
    {
        private const string RELEASE_VERSION = "5.1"; // Major quarter releases and bug fix release
        private const string DEV_YEAR = "24"; // 2-digit style, yy
        private const string SPRINT = "02"; // Increases gradually from January
        private const string UPGRADES = "1"; // Changes upon new release
        /// <summary>
        /// For example "5.1" + "." + "24" + "02" + "." + "1" gives "5.1.2402.1".
        /// </summary>
        internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;
    }
}
