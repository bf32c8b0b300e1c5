namespace Fentavex.TypicalManager
{
    internal static class DatabaseRelease
    {
        // DatabaseVersion = release-version + development-year + sprint + upgrade
        //
        // Release-version := Major.Minor
        // Development year = 2 last digits of release year
        // Sprint := even two-digit number : range = [2;52] ("week-23.sprint")
        // Upgrade := digit : range = [0 .. 9]
        //
        internal const string Version = "5.1.2402.1";

        /// <summary>
        /// These parts give "5.1" + "." + "24" + "02" + "." + "1" = "5.1.2402.1". Version must
        /// match them.
        /// </summary>
        private const string RELEASE_VERSION = "5.1";
        private const string DEV_YEAR = "24";
        private const string SPRINT = "02";
        private const string UPGRADES = "1";
    }
}
