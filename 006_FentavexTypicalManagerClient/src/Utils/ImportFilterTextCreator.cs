/*
 * Counts the import grid cells that carry one status, flags each affected row in the bound
 * DataTable, and formats the counts as a summary such as "3 rows with 5 cells". The presentation
 * supplies cells by row and column, and its row index is used directly as the DataTable row index.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
	using System.Data;

	using Interface.Enum;
	using Interface.ImportExport;

	public class ImportFilterTextCreator
	{
		public string CreateStatusText(DataTable dataSource, IImportMergeGuiPresentation presentation, ImportValueStatus valueStatus)
		{
			var rowCount = 0;
			var itemCount = 0;

			for (var rowIndex = 0; rowIndex < presentation.Rows; ++rowIndex)
			{
				var hasRowChanges = false;

				for (var colIndex = 0; colIndex < presentation.Columns; ++colIndex)
				{
					var cell = presentation.GetCell(rowIndex, colIndex);

					// Null cells and cells with any other status do not count.
					if (cell == null || cell.Status != valueStatus)
					{
						continue;
					}

					hasRowChanges = true;
					++itemCount;
				}

				if (!hasRowChanges)
				{
					continue;
				}

				++rowCount;
				// Flags are only ever set to true here, never cleared. A status outside the five
				// handled cases is still counted but sets no flag.
				SetDataSetColumnDefaultValue(dataSource, rowIndex, valueStatus);
			}

			return CreateStatusText(rowCount, itemCount);
		}

		public string CreateStatusText(int rowCount, int cellCount)
		{
			return ItemCountAsText("row", rowCount) + " with " +
				   ItemCountAsText("cell", cellCount);
		}

		private void SetDataSetColumnDefaultValue(DataTable dataSource, int rowIndex, ImportValueStatus status)
		{
			// Presentation rows beyond the end of the DataTable are skipped without error.
			if (rowIndex < 0 || rowIndex >= dataSource.Rows.Count)
			{
				return;
			}

			switch (status)
			{
				case ImportValueStatus.WrongValue:
					dataSource.Rows[rowIndex]["HasWrongCell"] = true;
					break;

				case ImportValueStatus.UnknownValue:
					dataSource.Rows[rowIndex]["HasUnknownCell"] = true;
					break;

				case ImportValueStatus.NewValue:
					dataSource.Rows[rowIndex]["HasNewCell"] = true;
					break;

				case ImportValueStatus.ChangedValue:
					dataSource.Rows[rowIndex]["HasChangedCell"] = true;
					break;

				case ImportValueStatus.ObsoleteValue:
					dataSource.Rows[rowIndex]["HasObsoleteCell"] = true;
					break;
			}
		}

		private static string ItemCountAsText(string name, int count)
		{
			// N0 groups digits by the current culture, and only a count of exactly 1 drops the
			// "s": 1 gives "1 row", 0 gives "0 rows", and 1234 gives "1,234 cells" in an English
			// culture.
			return $"{count:N0} {name}{(count == 1 ? "" : "s")}";
		}
	}
}
