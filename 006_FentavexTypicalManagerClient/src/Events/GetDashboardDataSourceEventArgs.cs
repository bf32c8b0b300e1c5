using System;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Data source.
    /// </summary>
    internal class GetDashboardDataSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source name.</param>
        internal GetDashboardDataSourceEventArgs(string dataSource)
        {
            DataSourceName = dataSource;
        }

        /// <summary>
        /// Stays null unless a handler supplies data for DataSourceName.
        /// </summary>
        public object DataSource { get; set; }

        public string DataSourceName { get; }
    }
}
