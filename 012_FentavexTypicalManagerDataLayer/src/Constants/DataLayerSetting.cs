/*
 * Holds the data layer's fixed command timeouts, in seconds, and the row batch size for bulk
 * inserts, all compile-time constants.
 */
namespace Fentavex.TypicalManager.DataLayer.Constants
{
    internal static class DataLayerSetting
    {
        private const int SecondsInMin = 60;
        internal const int ViewTimeoutInSec = SecondsInMin * 10;
        internal const int SelectCalculationItemsTimeoutInSec = SecondsInMin * 5;
        /// <summary>
        /// Twenty minutes, that is 60 × 20 = 1200 seconds.
        /// </summary>
        internal const int BulkInsertTimeoutInSec = SecondsInMin * 20;
        internal const int BulkDeleteTimeoutInSec = SecondsInMin * 5;

        internal const int BulkInsertBatchSize = 50000;
    }
}
