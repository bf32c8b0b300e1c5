using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// Marks a row whose item exists in the project but not in the sheet, and what to do with it.
    /// </summary>
    public class ImportElementObsolete : ImportElementBase
    {
        public ImportElementObsolete(int rowIndex) : base(null, -1, rowIndex)
        {
        }

        public ActionToObsolete Action { get; set; }

        public bool AllowDelete { get; set; }

        public ImportRowProjectStructure ReplacementFor { get; set; }
    }
}
