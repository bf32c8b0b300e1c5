/*
 * Builds command strings for the AutoCAD command line: fixed add-in and AutoLISP commands as
 * constants, plus AutoLISP calls filled from paths and page details. Each string ends with a space
 * so that command strings can be sent one after another.
 */
namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class AutoCadCliCommand
    {
        public const string ReReadProject = "(c:ace_wdp_reread) ";
        public const string ZoomDrawing = "'_.zoom _e ";
        public const string InsertTypical = "TM_INSERTYPICAL ";
        public const string UpdateTypicalVariables = "TM_UPDATETYPICALVARIABLE ";
        public const string RemoveTypical = "TM_REMOVETYPICAL ";

        public static string SetActiveProject(string projectFile)
        {
            return "(c:wd_makeproj_current \"" + Escape(projectFile) + "\") ";
        }

        public static string AddPageToProject(string fileName, string section, string subSection, string description1, string description2, string description3, string path)
        {
            // Section, subsection and the three descriptions go in as nested lists, followed by
            // nil and the path. Every value passes through Escape first.
            return $"(c:ace_add_dwg_to_project \"{Escape(fileName)}\" (list \"{Escape(section)}\" \"{Escape(subSection)}\" (list \"{Escape(description1)}\" \"{Escape(description2)}\" \"{Escape(description3)}\") nil \"{Escape(path)}\")) ";
        }

        public static string RemovePageFromProject(string wdpFilePath, string fullPagePath)
        {
            return $"(c:ace_proj_dwg_remove 1 \"{Escape(wdpFilePath)}\" \"{Escape(fullPagePath)}\") ";
        }

        /// <summary>
        /// Doubles each backslash and then escapes double quotes, so a value fits inside a LISP
        /// string literal. For example, C:\a"b becomes C:\\a\"b. A null stays null, and
        /// concatenation or interpolation then inserts nothing.
        /// </summary>
        private static string Escape(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
