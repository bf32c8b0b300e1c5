using System;
using System.Data;
using System.Data.SqlClient;
using Fentavex.TypicalManager.DataLayer.Definition;
using Microsoft.SqlServer.Management.Smo;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// One command on a table of the dbo schema; every value goes in as a parameter @p0, @p1, ...
    /// </summary>
    internal abstract class QueryBuilderBase : IDisposable
    {
        private readonly SqlCommand fCommand;

        protected QueryBuilderBase(TableNames table, SqlConnection connection, SqlTransaction transaction)
        {
            Table = $"[dbo].[{table}]";
            fCommand = new SqlCommand { Connection = connection, Transaction = transaction };
        }

        protected string Table { get; }

        public int CommandTimeout
        {
            get => fCommand.CommandTimeout;
            set => fCommand.CommandTimeout = value;
        }

        /// <summary>
        /// The SQL text the builder has made so far.
        /// </summary>
        public abstract string CommandText { get; }

        protected string AddParameter(object value, SqlDataType type)
        {
            string name = "@p" + fCommand.Parameters.Count;
            AddParameter(fCommand.Parameters, name, value, type);
            return name;
        }

        internal static void AddParameter(SqlParameterCollection parameters, string name, object value, SqlDataType type)
        {
            var dbType = (SqlDbType)System.Enum.Parse(typeof(SqlDbType), type.ToString(), true);
            parameters.Add(name, dbType).Value = value is System.Enum ? Convert.ToInt64(value) : value ?? DBNull.Value;
        }

        protected static string Column(System.Enum column) => $"[{column}]";

        /// <summary>
        /// Runs the command and gives the number of rows it changed.
        /// </summary>
        public virtual int Execute()
        {
            fCommand.CommandText = CommandText;
            return fCommand.ExecuteNonQuery();
        }

        public void Dispose()
        {
            fCommand.Dispose();
        }
    }
}
