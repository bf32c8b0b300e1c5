/*
 * Builds a regex pattern once, when the type initializes, by filling a template with '[' and ']'
 * as start and stop tokens, and defines a private record that pairs a tag structure's name,
 * description and format.
 */
using Fentavex.TypicalManager.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal static class TagStructureFormatter
    {
        private static readonly string SuffixEscapeTokenStartStopRegex = string.Format(BalStrings.SuffixEscapeTokenStartStopRegexTemplate, '[', ']');
        
        #region InOut

        #region TransferLogic

        private class TagStructureEntry
        {
            public string Name;
            public string Description;
            public ITagStructureFormat StructureFormat;
        }
        #endregion
        
        #endregion
    }
}
