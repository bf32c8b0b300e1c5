/*
 * Copies the rows of an IDataReader into a dbo table with SqlBulkCopy, on the caller's connection
 * and transaction. The insert therefore commits or rolls back together with the caller's other
 * work. Batch size and timeout come from DataLayerSetting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Fentavex.TypicalManager.DataLayer.Constants;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// Bulk insert of a reader's rows in batches, inside the caller's transaction; the reader's
    /// RecordsAffected is the row count shown as progress. A cancel on the processor stops the copy.
    /// </summary>
    internal sealed class BulkDataInserter
    {
        private readonly SqlConnection fConnection;
        private readonly SqlTransaction fTransaction;
        private readonly IGuiProgressProcessor fProcessor;

        public BulkDataInserter(SqlConnection connection, SqlTransaction transaction, IGuiProgressProcessor processor)
        {
            fConnection = connection;
            fTransaction = transaction;
            fProcessor = processor;
        }

        public void Save(string tableName, IDataReader reader)
        {
            using (var bulkCopy = new SqlBulkCopy(fConnection, SqlBulkCopyOptions.Default, fTransaction))
            {
                bulkCopy.DestinationTableName = $"[dbo].[{tableName}]";
                bulkCopy.BatchSize = DataLayerSetting.BulkInsertBatchSize;
                bulkCopy.BulkCopyTimeout = DataLayerSetting.BulkInsertTimeoutInSec;
                // Each source column maps to the destination column of the same name. The order of
                // the table's columns therefore does not matter, but every reader column must
                // exist in the table.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    bulkCopy.ColumnMappings.Add(reader.GetName(i), reader.GetName(i));
                }
                // Without a processor the copy runs with no progress reports and no way to cancel.
                if (fProcessor != null)
                {
                    fProcessor.SetActionInNumbersSteps(WaitAction.Inserting, reader.RecordsAffected);
                    // Gives about one hundred progress events. For 2500 rows the value is 25; for
                    // 50 rows the division gives 0, and Max raises it to 1.
                    bulkCopy.NotifyAfter = Math.Max(1, reader.RecordsAffected / 100);
                    bulkCopy.SqlRowsCopied += (sender, e) =>
                    {
                        fProcessor.SetCurrentStep((int)e.RowsCopied);
                        // Setting Abort makes SqlBulkCopy stop and throw
                        // OperationAbortedException, which leaves rolling back to the caller's
                        // transaction.
                        e.Abort = fProcessor.IsCancelled;
                    };
                }
                bulkCopy.WriteToServer(reader);
            }
        }
    }
}
