/*
 * Builds one INSERT into a dbo table, every value passed as a parameter. Single-row calls append a
 * column and its value (a parameter name or raw SQL) to the first row together. For several rows,
 * all columns are added first, then each row is opened with AddRow and filled with AddValue in
 * column order. CommandText joins columns and rows when Execute runs.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Fentavex.TypicalManager.DataLayer.Definition;
using Microsoft.SqlServer.Management.Smo;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// INSERT of one row (AddColumnWithValue, SetColumnBySqlStatement) or of several rows (AddColumn
    /// for each column, then AddRow and AddValue per row in column order).
    /// </summary>
    internal sealed class InsertQueryBuilder : QueryBuilderBase
    {
        private readonly List<string> fColumns = new List<string>();
        /// <summary>
        /// Starts with one empty row, so single-row calls and a first AddValue have a row to fill
        /// without AddRow.
        /// </summary>
        private readonly List<List<string>> fRows = new List<List<string>> { new List<string>() };

        public InsertQueryBuilder(TableNames table, SqlConnection connection, SqlTransaction transaction = null)
            : base(table, connection, transaction)
        {
        }

        public void AddColumnWithValue(System.Enum column, object value, SqlDataType type)
        {
            fColumns.Add(Column(column));
            fRows[0].Add(AddParameter(value, type));
        }

        public void SetColumnBySqlStatement(System.Enum column, string sqlStatement)
        {
            fColumns.Add(Column(column));
            fRows[0].Add(sqlStatement);
        }

        public void AddColumn(System.Enum column)
        {
            fColumns.Add(Column(column));
        }

        public void AddRow()
        {
            // An empty last row is reused, so AddRow before the first value leaves no empty "()"
            // group.
            if (fRows[fRows.Count - 1].Count > 0)
            {
                fRows.Add(new List<string>());
            }
        }

        public void AddValue(object value, SqlDataType type)
        {
            // Nothing checks that each row's value count matches the columns.
            fRows[fRows.Count - 1].Add(AddParameter(value, type));
        }

        public override string CommandText =>
            $"INSERT INTO {Table} ({string.Join(", ", fColumns)}) VALUES " +
            string.Join(", ", fRows.ConvertAll(row => "(" + string.Join(", ", row) + ")"));

        /// <summary>
        /// Without any value there is nothing to insert and nothing runs.
        /// </summary>
        public override int Execute()
        {
            // Only the first row is checked, because later rows exist only after it holds a value.
            return fRows[0].Count == 0 ? 0 : base.Execute();
        }
    }
}
