/*
 * Rejects SQL command text that contains any keyword from a fixed list by throwing
 * TechnicalException. The match is case-insensitive and may be anywhere in the text.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Helpers
{
    internal class SqlServerCompatibilityHelper
    {
        //  https://docs.microsoft.com/en-us/sql/t-sql/queries/hints-transact-sql-table?view=sql-server-2017#optimize_for_sequential_key

        readonly ICollection<string> fStatementsSql2019Specific = new List<string>(new[] { "OPTIMIZE_FOR_SEQUENTIAL_KEY" });

        public SqlServerCompatibilityHelper()
        {
        }

        /// <summary>
        /// A null array is accepted and skipped; otherwise commands are checked in order and the
        /// first match throws, leaving the later commands unchecked.
        /// </summary>
        internal void CheckCommandCompatibility(string[] commands)
        {
            if (commands == null)
                return;

            Array.ForEach(commands, CheckCommandCompatibility);
        }

        private void CheckCommandCompatibility(string command)
        {
            foreach (var statement in fStatementsSql2019Specific)
            {
                // This is a substring test, so the keyword also matches inside a longer
                // identifier, a string literal or a comment.
                if (command.IndexOf(statement, StringComparison.OrdinalIgnoreCase) >= 0)
                    throw new TechnicalException($"Found an incompatible SQL statement: {statement}");
            }
        }
    }
}
