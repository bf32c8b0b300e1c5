namespace Fentavex.TypicalManager
{
    // Remark: Change version string using ctrl+H with Regular expressions, match case
    // "([0-9]{1}\.[0-9]{1})\.[0-9]{4}\.[0-9]{1,}" -> "5.1.2407.0"

    // Please update when new release
    internal static class AppRelease
    {
        private const string RELEASE_VERSION = "5.1";           // Change version for release
        private const string DEV_YEAR = "24";                    // "AA" = YEAR the version was developed, 2000 + AA
        private const string SPRINT = "07";                      // "BB" = SPRINT, pad left 0 to 2 digits
        private const string UPGRADES = "0";                     // this is used for minor updates
        /// <summary>
        /// Joined at compile time: "5.1" + "." + "24" + "07" + "." + "0" gives "5.1.2407.0". SPRINT
        /// must keep two digits.
        /// </summary>
        internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;
    }

    /// <summary>
    /// The database version is kept apart from the application release, so it can lag it: here
    /// "5.1.2402.1".
    /// </summary>
    internal static class DatabaseRelease
    {
        private const string RELEASE_VERSION = "5.1";           // Change version for release
        private const string DEV_YEAR = "24";                    // "AA" = YEAR the version was developed, 2000 + AA
        private const string SPRINT = "02";                      // "BB" = SPRINT/VERSION, pad left 0 to 2 digits
        private const string UPGRADES = "1";                     // this is used for minor updates
        internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;
    }
}
