/*
 * Builds a constant version string from major, two-digit year, month and revision parts.
 */
namespace TypicalManager.ImportExport
{
    internal static class VersionInfoPreviousMonth
    {
        #region Fields

        private const string Major = "5.1";
        private const string Year = "24";
        private const string Month = "02";
        private const string Revision = "1";
        /// <summary>
        /// Year and month join into one field, giving "5.1.2402.1".
        /// </summary>
        internal const string Version = Major + "." + Year + Month + "." + Revision;

        #endregion
    }
}
