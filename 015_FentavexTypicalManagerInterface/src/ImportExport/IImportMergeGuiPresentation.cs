/*
 * A grid of merged cells, read by row and column through GetCell.
 */
namespace Fentavex.TypicalManager.Interface.ImportExport
{
	public interface IImportMergeGuiPresentation
	{
		int Rows { get; }
		int Columns { get; }

		IImportCellMergeResult GetCell(int row, int column);
	}
}
