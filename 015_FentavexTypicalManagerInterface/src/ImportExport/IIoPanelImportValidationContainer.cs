/*
 * A merged-cell grid for the I/O panel that also exposes its merged rows.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.ImportExport
{
    public interface IIoPanelImportValidationContainer : IImportMergeGuiPresentation
    {
        List<ImportRowMergeIoPanelDto> ImportRowMerges { get; }
    }
}
