/*
 * Holds one database's identity, size, version, users and SMO Database object, together with a
 * configuration snapshot created with the entity. The status text and the optimize flag both come
 * from that ConfigurationEntity.
 */
using System;
using System.ComponentModel;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Database = Microsoft.SqlServer.Management.Smo.Database;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities
{
    public class DatabaseEntity
    {
        public int DatabaseId { get; set; }

        public string Name { get; set; }

        public decimal Size { get; set; }

        public Version Version { get; set; }

        public string ConfigurationStatus
        {
            get
            {
                // Empty until Version is set, so no status text appears before a version is known.
                return Version != null ? ConfigurationEntity.ToString() : string.Empty;
            }
        }

        public bool OptimizeRequired
        {
            get
            {
                // Unlike ConfigurationStatus, this does not depend on Version and reads the
                // configuration snapshot at once.
                return ConfigurationEntity.OptimizeRequired;
            }
        }

        public BindingList<IUser> Users { get; set; }

        public Database SmoDatabase { get; set; }

        public DatabaseConfigurationEntity ConfigurationEntity { get; } = new DatabaseConfigurationEntity();
    }
}
