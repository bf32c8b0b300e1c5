using System.Collections.Generic;
using System.Data.SqlClient;
using Fentavex.TypicalManager.DataLayer.Definition;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// DELETE of the rows matching all where clauses (joined with AND); with TablePreFix the table
    /// gets that alias so that join clauses can name it.
    /// </summary>
    internal sealed class DeleteQueryBuilder : QueryBuilderBase
    {
        private readonly List<string> fJoins = new List<string>();
        private readonly List<string> fWheres = new List<string>();

        public DeleteQueryBuilder(TableNames table, SqlConnection connection, SqlTransaction transaction = null)
            : base(table, connection, transaction)
        {
        }

        public string TablePreFix { get; set; }

        public void AddTableJoinClause(string joinClause)
        {
            fJoins.Add(joinClause);
        }

        public void AddWhereClause(string whereClause)
        {
            fWheres.Add(whereClause);
        }

        public void SetTimeOut(int seconds)
        {
            CommandTimeout = seconds;
        }

        public override string CommandText =>
            (string.IsNullOrEmpty(TablePreFix) ? $"DELETE FROM {Table}" : $"DELETE {TablePreFix} FROM {Table} {TablePreFix}") +
            (fJoins.Count == 0 ? string.Empty : " " + string.Join(" ", fJoins)) +
            (fWheres.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", fWheres));
    }
}
