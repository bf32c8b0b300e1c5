/*
 * Supplies version info by creating a fresh instance of the requested VersionInfo type on every
 * call.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Program-wide helpers.
    /// </summary>
    public static class TmUtility
    {
        public static T GetCurrentVersionInfo<T>() where T : VersionInfo, new() => new T();
    }
}
