/*
 * Holds a data source name and group, set once in the constructor and exposed through read-only
 * properties.
 */
using System.Xml.Serialization;

namespace Fentavex.TypicalManager.Services
{
    public class DataSourceReference
    {
        private readonly string dataSourceName;
        private readonly string dataSourceGroup;

        /// <summary>
        /// Both values are stored as given, with no null or empty check.
        /// </summary>
        public DataSourceReference(string name, string group)
        {
            dataSourceName = name;
            dataSourceGroup = group;
        }

        public string DataSourceName => dataSourceName;
        public string DataSourceGroup => dataSourceGroup;
    }
}
