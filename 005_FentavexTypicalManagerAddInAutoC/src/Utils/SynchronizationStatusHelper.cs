/*
 * Counts the cells of a two-dimensional status grid that carry a given status, and the rows
 * holding at least one such cell. Each of those rows is then marked in a DataTable by setting a
 * flag column chosen from the status, using the grid row index directly as the table row index.
 */
using System.Data;
using Fentavex.TypicalManager.Api.Service;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

public static class SynchronizationStatusHelper
{
    public static string CountStatusValues(DataTable table, StatusObject[,] statusOverview, Status status)
    {
        var countCells = 0;
        var countRows = 0;
        // With either input null, nothing is counted or flagged and the result is "0 cell(s) in 0
        // row(s)".
        if (table == null || statusOverview == null) return $"{countCells} cell(s) in {countRows} row(s)";

        for (var rowIndex = 0; rowIndex < statusOverview.GetLength(0); rowIndex++)
        {
            var rowHasStatus = false;
            for (var columnIndex = 0; columnIndex < statusOverview.GetLength(1); columnIndex++)
                if (statusOverview[rowIndex, columnIndex] != null && statusOverview[rowIndex, columnIndex].Status == status)
                {
                    rowHasStatus = true;
                    countCells++;
                }

            if (rowHasStatus)
            {
                countRows++;
                // Example: two matching cells in grid row 0 and one in grid row 3 flag table rows
                // 0 and 3 and return "3 cell(s) in 2 row(s)".
                SetColumnInDataSet(table, rowIndex, status);
            }
        }

        return $"{countCells} cell(s) in {countRows} row(s)";
    }

    private static void SetColumnInDataSet(DataTable table, int rowIndex, Status status)
    {
        // A grid row with no matching table row is still counted but left unflagged, and a status
        // outside the four cases below sets no column.
        if (rowIndex < 0 || rowIndex >= table.Rows.Count)
            return;

        switch (status)
        {
            case Status.OK:
                table.Rows[rowIndex][SynchronizationHelper.HAS_NEW_CELL] = true;
                break;
            case Status.ChangedValue:
                table.Rows[rowIndex][SynchronizationHelper.HAS_CHANGED_CELL] = true;
                break;
            case Status.WrongValue:
                table.Rows[rowIndex][SynchronizationHelper.HAS_WRONG_CELL] = true;
                break;
            case Status.Unknown:
                table.Rows[rowIndex][SynchronizationHelper.HAS_UNKNOWN_CELL] = true;
                break;
        }
    }
}
