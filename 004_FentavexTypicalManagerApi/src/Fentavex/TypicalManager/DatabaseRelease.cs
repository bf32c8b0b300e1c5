namespace Fentavex.TypicalManager;

internal static class DatabaseRelease
{
    private const string RELEASE_VERSION = "5.1";
    private const string DEV_YEAR = "24";
    private const string SPRINT = "02";
    private const string UPGRADES = "1";

    /// <summary>
    /// Yields "5.1.2402.1", kept apart from the application version.
    /// </summary>
    internal const string Version = RELEASE_VERSION + "." + DEV_YEAR + SPRINT + "." + UPGRADES;
}
