/*
 * Holds the client version as a literal string, with its release, year, sprint and upgrade parts
 * kept as separate private constants.
 */
namespace Fentavex.TypicalManager
{
    internal static class AppRelease
    {
        internal const string Version = "5.1.2407.0";

        private const string RELEASE_VERSION = "5.1";
        private const string DEV_YEAR = "24";
        private const string SPRINT = "07";
        private const string UPGRADES = "0";
    }
}
