using System;
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Utils.Events;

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
        /// The imports above, asking createNotExistingPanels once the rows are agreed about the panels that they name and
        /// the project lacks: Yes creates them, Cancel writes nothing.
        /// </summary>
        List<ImportRowProjectStructure> ImportByTagId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels);

        List<ImportRowProjectStructure> ImportByStructureId(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels);

        List<ImportRowProjectStructure> ImportProjectStructure(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels);

        /// <summary>
        /// The same, matching by the project product's reference id (RefId).
        /// </summary>
        List<ImportRowProjectStructure> ProjectStructureImportOneRate(DataTable table, bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation, PanelCreationHandler createNotExistingPanels);
    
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
        /// Checks the rows of the running project-structure import again, so their cells' statuses are current.
        /// </summary>
        void DoValidate();

        /// <summary>
        /// Lets the new row replacingRow take the place of the obsolete row's item.
        /// </summary>
        void LinkRows(ImportRowProjectStructure obsoleteRow, ImportRowProjectStructure replacingRow);

        /// <summary>
        /// Drops the obsolete row's link to the row that was to replace it.
        /// </summary>
        void UnlinkRows(ImportRowProjectStructure obsoleteRow);

        /// <summary>
        /// Rows of Value, Description and GlobalId: a row whose GlobalId names a value of the list changes it, a row
        /// without one adds a value. The checked cells go to afterValidation; only when it agrees are the rows written.
        /// </summary>
        void ImportNumericValues(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, AttributeLookUpItemListNumeric list);

        /// <summary>
        /// Sets the terminal, preference and additional values of the I/O channel configurations the rows name.
        /// </summary>
        void ImportAdditionalValues(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, bool importEmptyValues);

        /// <summary>
        /// Rows of one text a language (the column named by the language), then Description, GlobalId and
        /// SequenceNumber; matched and written as the numeric values are.
        /// </summary>
        void CreateAttributeLookUpItemValueTextsFromDataTable(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, AttributeLookUpItemListText list);

        /// <summary>
        /// Reads a tag code format's items from the rows of a table: the codes of the ten levels, then a text per language.
        /// </summary>
        void ImportTagCodeFormat(DataTable table, TagCodeFormat format, Func<IImportMergeGuiPresentation, bool> afterValidation, bool importEmptyValues);

        /// <summary>
        /// Rows of the engineering grid, keyed by their first column (the project product's RefId): a cell under an
        /// attribute's name (of the filter, when one is given) changes that attribute of the product, or of the row's
        /// module for a module type. Only the shown products (moduleIds) are matched unless allRows; the checked cells
        /// go to afterValidation and only when it agrees are the values written.
        /// </summary>
        void ImportEngineering(DataTable table, bool importEmptyValues, Interface.BusinessLayer.Enum.ModuleType moduleType, AttributeFilter attributeFilter,
            Project activeProject, IEnumerable<(Guid instanceProductGlobalId, Guid? moduleGlobalId)> moduleIds,
            Func<IImportMergeGuiPresentation, bool> afterValidation, bool allRows);

        /// <summary>
        /// Rows of the library data grid: each row's module is the shown module (moduleIds) whose name stands in a
        /// non-attribute column; a cell under an attribute's name (of the filter, unless ignoreFilter) changes that
        /// attribute; written as the values above are.
        /// </summary>
        void ImportAttributeValues(DataTable table, bool importEmptyValues, Interface.BusinessLayer.Enum.ModuleType moduleType, AttributeFilter attributeFilter,
            IEnumerable<Guid> moduleIds, Func<IImportMergeGuiPresentation, bool> afterValidation, bool ignoreFilter);

        /// <summary>
        /// Rows of the hardware configuration's export: each station or unit row re-links the station or unit to the
        /// project's hardware product its TagId names; written as the values above are.
        /// </summary>
        void ImportHardwareConfigurationValues(DataTable table, IProject project, IImportColumnsHardwareConfiguration columns, bool importEmptyValues,
            Func<IImportMergeGuiPresentation, bool> afterValidation);

        /// <summary>
        /// Rows as the I/O position export writes them: each row names a channel of the panel by station, unit and
        /// channel position and sets its I/O type, signal type, address, terminal and additional values; checked and
        /// written as the values above.
        /// </summary>
        void Import(DataTable table, Panel panel, bool importEmptyValues, Func<IImportMergeGuiPresentation, bool> afterValidation);

        /// <summary>
        /// Rows as the I/O symbolic export writes them (Name, Priority, Enabled, IsDefault, then one text a language):
        /// each row sets the symbolic it names, added when new, and one of its text items; checked and written as above.
        /// </summary>
        void Import(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation);

        /// <summary>
        /// Rows of the hardware structure's export: each row's StructureId names a hardware product of the project, whose
        /// TagId and ProductNameExtra the row sets; written as the values above are.
        /// </summary>
        void HardwareStructureImport(DataTable table, IProject project, bool importEmptyValues, Func<IImportMergeGuiPresentation, bool> afterValidation);
    }
}
