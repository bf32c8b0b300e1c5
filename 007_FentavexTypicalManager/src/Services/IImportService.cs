using System;
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.ImportExport;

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
    
        /// <summary>
        /// Reports the running import's steps; its cancel stops the import between rows.
        /// </summary>
        IGuiProgressController OnProgressUpdate { get; }

        void CancelImport();

        /// <summary>
        /// Holds the import before its next row until it is continued or cancelled.
        /// </summary>
        void PauseImport();

        void ContinueImport();

        /// <summary>
        /// Rows of Value, Description and GlobalId: a row whose GlobalId names a value of the list changes it, a row
        /// without one adds a value. The checked cells go to afterValidation; only when it agrees are the rows written.
        /// </summary>
        void ImportNumericValues(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, AttributeLookUpItemListNumeric list);

        /// <summary>
        /// Rows of one text a language (the column named by the language), then Description, GlobalId and
        /// SequenceNumber; matched and written as the numeric values are.
        /// </summary>
        void CreateAttributeLookUpItemValueTextsFromDataTable(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, AttributeLookUpItemListText list);

        /// <summary>
        /// Reads a tag code format's items from the rows of a table: the codes of the ten levels, then a text per language.
        /// </summary>
        void ImportTagCodeFormat(DataTable table, TagCodeFormat format, Func<IImportMergeGuiPresentation, bool> afterValidation, bool importEmptyValues);
    }
}
