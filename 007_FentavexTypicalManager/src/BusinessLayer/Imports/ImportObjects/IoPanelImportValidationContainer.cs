using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The merge results of an I/O panel sheet: a status per cell and one merge result per row.
    /// </summary>
    public class IoPanelImportValidationContainer : ImportContainer, IIoPanelImportValidationContainer
    {
        public IoPanelImportValidationContainer(int rows, int columns) : base(rows, columns)
        {
        }

        public List<ImportRowMergeIoPanelDto> ImportRowMerges { get; } = new List<ImportRowMergeIoPanelDto>();
    }
}
