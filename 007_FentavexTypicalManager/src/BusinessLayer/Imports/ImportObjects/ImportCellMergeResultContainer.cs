using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The merge results of an imported table whose cells get a status each (value sets).
    /// </summary>
    public class ImportCellMergeResultContainer : ImportContainer
    {
        public ImportCellMergeResultContainer(int rows, int columns) : base(rows, columns)
        {
        }

        public void SetStatus(int row, int column, ImportCellMergeResultDto status) => SetCell(row, column, status);
    }
}
