using TypicalManager.ImportExport;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The columns that the import adds to an imported table beside the sheet's own.
    /// </summary>
    internal static class ImportData
    {
        internal static readonly string[] SystemColumnNames =
        {
            ImportExportModuleConstants.HasWrongCell, ImportExportModuleConstants.HasUnknownCell, ImportExportModuleConstants.HasChangedCell,
            ImportExportModuleConstants.HasNewCell, ImportExportModuleConstants.HasObsoleteCell, ImportExportModuleConstants.SystemSheet,
            ImportExportModuleConstants.SystemRowIdx
        };
    }
}
