using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The merge results of an imported table whose cells are added one by one (locations).
    /// </summary>
    public class ImportCellContainer : ImportContainer
    {
        public ImportCellContainer(int rows, int columns) : base(rows, columns)
        {
        }

        public void AddCell(int row, int column, ImportCellMergeResultDto cell) => SetCell(row, column, cell);
    }
}
