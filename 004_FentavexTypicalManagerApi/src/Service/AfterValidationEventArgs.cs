/*
 * Carries an import merge result after validation as a cancellable event argument, with Cancel
 * starting as false. The constructor converts the container's grid of cells into two things: a
 * DataTable of values and a StatusObject matrix at the same row and column positions. Disposing
 * the arguments disposes the table.
 */
using System;
using System.ComponentModel;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.Imports;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Api.Service;

public class AfterValidationEventArgs : CancelEventArgs, IDisposable
{
    internal AfterValidationEventArgs(ImportMergeContainerDto container)
        : base(false)
    {
        ConvertStatusObjects(container);
    }

    public StatusObject[,] StatusObjects { get; private set; }

    public DataTable DataTable { get; private set; }

    private void ConvertStatusObjects(ImportMergeContainerDto container)
    {
        // For a container of 2 rows and 3 columns, this gives a 2 by 3 status matrix and a table
        // of 2 rows.
        StatusObjects = new StatusObject[container.Rows, container.Columns];
        DataTable = new DataTable();

        for (int i = 0; i < container.Rows; i++)
        {
            var row = DataTable.NewRow();
            DataTable.Rows.Add(row);

            for (int j = 0; j < container.Columns; j++)
            {
                IImportCellMergeResult cell = container.GetCell(i, j);
                string columnName = cell.DisplayField;
                // Columns are keyed by the cell's DisplayField and created the first time that
                // name appears. Two cells in one row that share a DisplayField write into the same
                // table column, and the later cell overwrites the earlier value.
                if (!DataTable.Columns.Contains(columnName))
                {
                    DataTable.Columns.Add(columnName);
                }

                DataTable.Rows[i][columnName] = cell.Value;
                StatusObjects[i, j] = new StatusObject(cell);
            }
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DataTable.Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
    }
}
