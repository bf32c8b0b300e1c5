/*
 * Wraps one SqlCommand for a statement that returns no rows. Create it, add the parameters, call
 * Execute, then dispose it.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// Runs a given SQL text with named parameters (given without the @).
    /// </summary>
    internal sealed class QueryExecuter : IDisposable
    {
        private readonly SqlCommand fCommand;

        public QueryExecuter(string query, SqlConnection connection, SqlTransaction transaction = null)
        {
            fCommand = new SqlCommand(query, connection, transaction);
        }

        public void AddParameterValue(string name, object value, SqlDataType type)
        {
            // Adds the @ here, so a parameter passed as Id must appear as @Id in the query text.
            QueryBuilderBase.AddParameter(fCommand.Parameters, "@" + name, value, type);
        }

        public int Execute()
        {
            // Returns the number of rows affected, as reported by ExecuteNonQuery.
            return fCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Only the command is disposed. The connection and the transaction stay with the caller.
        /// </summary>
        public void Dispose()
        {
            fCommand.Dispose();
        }
    }
}
