namespace Fentavex.TypicalManager.BusinessLayer.DataLayer
{
    /// <summary>
    /// Fixed texts of the business layer.
    /// </summary>
    internal static class BalStrings
    {
        /// <summary>
        /// A token between a start and a stop character ({0} and {1}), the token's text as the group.
        /// </summary>
        internal const string SuffixEscapeTokenStartStopRegexTemplate = @"\{0}([^\{1}]*)\{1}";
    }
}
