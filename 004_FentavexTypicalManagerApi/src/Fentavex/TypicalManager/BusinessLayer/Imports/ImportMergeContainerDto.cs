using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.BusinessLayer.Imports
{
    /// <summary>
    /// The validated import: one merge result (value, status, display field) per row and column.
    /// </summary>
    public class ImportMergeContainerDto : IImportMergeGuiPresentation
    {
        private readonly List<IImportCellMergeResult[]> fRows = new List<IImportCellMergeResult[]>();

        public int Rows => fRows.Count;

        public int Columns => fRows.Count == 0 ? 0 : fRows[0].Length;

        public IImportCellMergeResult GetCell(int row, int column) => fRows[row][column];

        public void AddRow(params IImportCellMergeResult[] cells) => fRows.Add(cells);
    }
}
