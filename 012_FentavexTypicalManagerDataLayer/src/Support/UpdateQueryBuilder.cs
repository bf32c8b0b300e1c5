/*
 * Collects SET and WHERE fragments in call order and joins them into a single UPDATE statement.
 * Values become parameters created by the base class.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Fentavex.TypicalManager.DataLayer.Definition;
using Microsoft.SqlServer.Management.Smo;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// UPDATE of the rows matching all where clauses (joined with AND).
    /// </summary>
    internal sealed class UpdateQueryBuilder : QueryBuilderBase
    {
        private readonly List<string> fSets = new List<string>();
        private readonly List<string> fWheres = new List<string>();

        public UpdateQueryBuilder(TableNames table, SqlConnection connection, SqlTransaction transaction = null)
            : base(table, connection, transaction)
        {
        }

        public void SetColumn(System.Enum column, object value, SqlDataType type)
        {
            fSets.Add($"{Column(column)} = {AddParameter(value, type)}");
        }

        public void SetColumnBySqlStatement(System.Enum column, string sqlStatement)
        {
            // The statement text goes in as written, with no parameter, so it is evaluated on the
            // server as part of the UPDATE.
            fSets.Add($"{Column(column)} = {sqlStatement}");
        }

        public void SetWhereClause(System.Enum column, object value, SqlDataType type)
        {
            fWheres.Add($"{Column(column)} = {AddParameter(value, type)}");
        }

        /// <summary>
        /// Sets A and B with wheres W1 and W2 give "UPDATE table SET A, B WHERE W1 AND W2". With no
        /// where clause, WHERE is left out and every row of the table is updated.
        /// </summary>
        public override string CommandText =>
            $"UPDATE {Table} SET {string.Join(", ", fSets)}" +
            (fWheres.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", fWheres));
    }
}
