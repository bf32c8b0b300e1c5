/*
 * Supplies a fixed set of macro names read from the resource strings, plus a constant path prefix
 * that starts with a macro token.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    static class MacroDefinitions
    {
        /// <summary>
        /// In C# the escaped "\\" is a single backslash, so the prefix ends in one path separator.
        /// </summary>
        const string MacrosPathPrefix = "$(MD_MACROS)\\";

        internal static List<string> MacroNames
        {
            get
            {
                // Each read builds a new list of the seven looked-up strings, so a caller that
                // changes it does not affect other callers.
                return new List<string>
                {
                    ResourceStrings.GetMessage(52474),
                    ResourceStrings.GetMessage(52499),
                    ResourceStrings.GetMessage(52528),
                    ResourceStrings.GetMessage(52557),
                    ResourceStrings.GetMessage(52578),
                    ResourceStrings.GetMessage(52609),
                    ResourceStrings.GetMessage(52634),
                };
            }
        }
    }
}
