using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The merge result of each cell of an imported table, by row and column; a cell that was
    /// never set is null.
    /// </summary>
    public class ImportContainer : IImportMergeGuiPresentation
    {
        private readonly ImportCellMergeResultDto[,] fCells;

        public ImportContainer(int rows, int columns)
        {
            fCells = new ImportCellMergeResultDto[rows, columns];
        }

        public int Rows => fCells.GetLength(0);

        public int Columns => fCells.GetLength(1);

        public ImportCellMergeResultDto GetCell(int row, int column) => fCells[row, column];

        public void SetCell(int row, int column, ImportCellMergeResultDto cell) => fCells[row, column] = cell;

        IImportCellMergeResult IImportMergeGuiPresentation.GetCell(int row, int column) => GetCell(row, column);
    }
}
