/*
 * Compacts a database through SMO in a fixed order: a database-wide shrink, then each data file
 * and each log file down to its used space plus headroom. It then rebuilds every table's indexes,
 * but only when a server object was given. File sizes from SMO are in KB, and the file shrink
 * targets are converted to MB before they are passed.
 */
using System;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal class SqlRepositoryOptimizer
    {
        public SqlRepositoryOptimizer(Server sqlServer)
        {
            SqlServer = sqlServer;
        }

        /// <summary>
        /// Shrinking runs before the index rebuild, and the three shrink steps run even when no
        /// server object is present.
        /// </summary>
        public void CleanDatabases(TypicalManagerDatabase database)
        {
            ShrinkDatabase(database);

            ShrinkFileGroups(database);

            ShrinkLog(database);

            // The constructor accepts null, and then only the index rebuild is skipped.
            if (SqlServer != null)
                RebuildIndexes(database);
        }

        /// <summary>
        /// Percentage of free space that the database-wide shrink leaves in the database.
        /// </summary>
        private const int PercentageFreeSpace = 10;
        /// <summary>
        /// Multiplies used space by 1.1 to give 10 percent headroom above it.
        /// </summary>
        private const double PercentageFactor = 1.1;

        private Server SqlServer { get; }

        private void RebuildIndexes(TypicalManagerDatabase database)
        {
            //  https://stackoverflow.com/questions/1177892/what-is-the-reason-for-the-smo-error-configurationvalue-failed-to-be-set-to

            var fillFactor = SqlServer.Configuration.FillFactor.RunValue;

            // Every table is rebuilt with the fill factor the server is running with now.
            foreach (Table table in database.SmoDatabase.Tables)
                table.RebuildIndexes(fillFactor);
        }

        private void ShrinkLog(TypicalManagerDatabase database)
        {
            foreach (LogFile fileItem in database.SmoDatabase.LogFiles)
            {
                // The shrink target in KB is the used space plus 10 percent.
                var sizeToShrink = UsedSpaceWithHeadroomInKB(fileItem.UsedSpace);
                // A file already at or below the target is left alone.
                if (sizeToShrink < fileItem.Size)
                {
                    // Converts KB to MB and rounds up; for example 455 KB used gives a 500 KB
                    // target, and (500 + 1023) / 1024 = 1 MB.
                    fileItem.Shrink((sizeToShrink + 1023) / 1024, ShrinkMethod.Default);
                }
            }
        }

        private void ShrinkFileGroups(TypicalManagerDatabase database)
        {
            foreach (FileGroup groupItem in database.SmoDatabase.FileGroups)
            {
                foreach (DataFile fileItem in groupItem.Files)
                {
                    var sizeToShrink = UsedSpaceWithHeadroomInKB(fileItem.UsedSpace);
                    if (sizeToShrink < fileItem.Size)
                    {
                        // Same KB-to-MB conversion with rounding up as the log file shrink.
                        fileItem.Shrink((sizeToShrink + 1023) / 1024, ShrinkMethod.Default);
                    }
                }
            }
        }

        /// <summary>
        /// Adds 10% headroom to the used space and rounds to whole KB, e.g. 455.0 becomes 500.5 and
        /// rounds to 500 (banker's rounding to even).
        /// </summary>
        private int UsedSpaceWithHeadroomInKB(double usedSpace)
        {
            // Convert.ToInt32 throws OverflowException once the result passes Int32.MaxValue KB,
            // which is about 2 TB.
            return System.Convert.ToInt32(Math.Round(usedSpace * PercentageFactor));
        }

        private void ShrinkDatabase(TypicalManagerDatabase database)
        {
            // Asks SMO to shrink the database and leave 10 percent free space.
            database.SmoDatabase.Shrink(PercentageFreeSpace, ShrinkMethod.Default);
        }
    }
}
