using System;
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;

namespace Fentavex.TypicalManager.BusinessLayer.ImportExport
{
    /// <summary>
    /// Imports sheets read into a table into the active project.
    /// </summary>
    public interface IImportService
    {
        /// <summary>
        /// Matches each row to a project product by its TagId, shows the checked rows to afterValidation and, when that
        /// agrees, writes the changed values. Returns the checked rows.
        /// </summary>
        List<ImportRowProjectStructure> ImportByTagId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation);

        /// <summary>
        /// The same, matching by structure id.
        /// </summary>
        List<ImportRowProjectStructure> ImportByStructureId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation);

        /// <summary>
        /// The same, matching by external reference id.
        /// </summary>
        List<ImportRowProjectStructure> ImportProjectStructure(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation);
    }
}
