using System;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The project-structure import's second look at its rows while the user decides on the obsolete items.
    /// </summary>
    internal sealed partial class ImportService
    {
        private Action fValidateRows;

        public void DoValidate() => fValidateRows?.Invoke();

        /// <summary>
        /// The obsolete row is marked ReplaceBy and points at the new row; the new row is marked as the replacement for it.
        /// </summary>
        public void LinkRows(ImportRowProjectStructure obsoleteRow, ImportRowProjectStructure replacingRow)
        {
            obsoleteRow.ImportElementObsolete.ReplacedBy = replacingRow;
            obsoleteRow.ImportElementObsolete.Action = ActionToObsolete.ReplaceBy;
            replacingRow.ImportElementObsolete = new ImportElementObsolete(replacingRow.RowIndex) { Action = ActionToObsolete.ReplacementFor, ReplacementFor = obsoleteRow };
        }

        /// <summary>
        /// The replacing row is a plain new row again.
        /// </summary>
        public void UnlinkRows(ImportRowProjectStructure obsoleteRow)
        {
            var replacingRow = obsoleteRow.ImportElementObsolete.ReplacedBy;
            obsoleteRow.ImportElementObsolete.ReplacedBy = null;
            if (replacingRow?.ImportElementObsolete?.ReplacementFor == obsoleteRow)
            {
                replacingRow.ImportElementObsolete = null;
            }
        }
    }
}
