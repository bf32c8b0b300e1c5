namespace Fentavex.TypicalManager;

internal static class AppRelease
{
    private const string RELEASE_VERSION = "5.1";
    private const string DEV_YEAR = "24";
    private const string SPRINT = "07";
    private const string UPGRADES = "0";

    /// <summary>
    /// Yields "5.1.2407.0": year and sprint are joined without a separator.
    /// </summary>
    internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;
}
