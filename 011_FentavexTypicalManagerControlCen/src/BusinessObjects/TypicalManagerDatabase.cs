/*
 * Presents one SQL Server database to the control center by combining a DatabaseEntity record with
 * an optional SMO Database object. Most values are read straight from the entity. The user list
 * and the version status are computed on first read and then cached, and the active connection
 * count comes from SMO. RefreshData reloads the SMO object, and optionally its tables. It then
 * asks the SQL repository to refresh the entity and recomputes both the version status and the
 * connection count. DatabaseService derives the version status from the entity's Version.
 */
using System;
using System.ComponentModel;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
	public class TypicalManagerDatabase : IDatabaseInformation
	{
		/// <summary>
		/// Cached status. While it equals Unknown, the getter asks DatabaseService again.
		/// </summary>
		private DatabaseVersionStatus fVersionStatus;

		private readonly DatabaseEntity fDatabaseEntity;
		private BindingList<IUser> fUsers;

		private readonly DatabaseService fService = new DatabaseService();

		public TypicalManagerDatabase(DatabaseEntity database, Database smoDatabase)
		{
			fDatabaseEntity = database;
			// Without an SMO object, both SmoDatabase and ActiveConnections stay null.
			if (smoDatabase != null)
			{
				SetActiveConnections(smoDatabase);
				SmoDatabase = smoDatabase;
			}
		}
		
		public IOptimizeDatabaseConfigurationEntity OptimizeDatabaseEntity => fDatabaseEntity.ConfigurationEntity;
		public double DatabaseSize => Convert.ToDouble(fDatabaseEntity.Size);
		public Version Version => fDatabaseEntity.Version;
		public int DatabaseId => fDatabaseEntity.DatabaseId;
		public string Name => fDatabaseEntity.Name;
		public BindingList<IUser> Users
		{
			get
			{
				if (fUsers == null && Version > ControlCenterConfiguration.Database.MinimumVersion)
				{
					fUsers = ControlCenterUserFactory.GetUsersInDatabase(Name);
				}

				return fUsers;
			}
		}

		public Database SmoDatabase { get; }

		/// <summary>
		/// Built by the SQL repository from Name on every read.
		/// </summary>
		public string ConnectionString => DatabaseDataFactory.SqlRepository.GetSqlDatabaseConnectionString(Name);

		public DatabaseVersionStatus DatabaseVersionStatus
		{
			get
			{
				if (fVersionStatus == DatabaseVersionStatus.Unknown)
				{
					fVersionStatus = GetVersionStatus();
				}

				return fVersionStatus;
			}
		}

		public string VersionStatusAsString
		{
			get
			{
				// Each known status maps to a localized resource string, and any other value maps
				// to an empty string.
				switch (DatabaseVersionStatus)
				{
					case DatabaseVersionStatus.Unknown:
						return AppResources.Get("Database_VersionStatus_Unknown");

					case DatabaseVersionStatus.Cannot_Be_Updated:
						return AppResources.Get("Database_VersionStatus_CannotBeUpdated");

					case DatabaseVersionStatus.Up_To_Date:
						return AppResources.Get("Database_VersionStatus_UpToDate");

					case DatabaseVersionStatus.Update_Available:
						return AppResources.Get("Database_VersionStatus_UpdateAvailable");

					case DatabaseVersionStatus.Update_To_Version:
						// The text combines the lowest updatable version with the label that
						// ITypicalManagerVersion gives for it. GetLowestUpdateableVersion is
						// called once for each part.
						var typicalManagerVersion = ServiceLocator.Resolve<ITypicalManagerVersion>();
						return AppResources.Get("Database_VersionStatus_UpdateToVersion", $"{fService.GetLowestUpdateableVersion()} ({typicalManagerVersion.Get(fService.GetLowestUpdateableVersion())})");

					default:
						return string.Empty;
				}
			}
		}
		
		public string ConfigurationStatus => fDatabaseEntity.ConfigurationStatus;
		public bool ConfigurationOptimizeRequired => fDatabaseEntity.OptimizeRequired;
		/// <summary>
		/// "N2" gives two decimals with group separators in the current culture, so 1234.5 becomes
		/// "1,234.50" under en-US.
		/// </summary>
		public string DatabaseSizeAsString => DatabaseSize.ToString("N2");

		public int? ActiveConnections { get; private set; }

		public void SetActiveConnections(Database smoDatabase)
		{
			// Any exception from SMO leaves the count at null instead of propagating.
			try
			{
				ActiveConnections = smoDatabase.ActiveConnections;
			}
			catch
			{
				ActiveConnections = null;
			}
		}

		internal void RefreshData(bool refreshTables = false)
		{
			// A Pending SMO object is skipped entirely, and all cached values are kept.
			if (SmoDatabase.State == SqlSmoState.Pending) return;

			SmoDatabase.Refresh();
			if (refreshTables)
			{
				SmoDatabase.Tables.Refresh();
			}

			SetDatabaseValues(SmoDatabase);
		}

		private void SetDatabaseValues(Database database)
		{
			if (database.State == SqlSmoState.Pending) return;

			// The entity is refreshed first, so the status below is computed from the new Version.
			DatabaseDataFactory.SqlRepository.RefreshDatabaseEntity(fDatabaseEntity);

			// Recomputed unconditionally, replacing any cached status, including one that is not
			// Unknown.
			fVersionStatus = GetVersionStatus();
			SetActiveConnections(database);
		}

		private DatabaseVersionStatus GetVersionStatus()
		{
			return fService.GetTMVersionStatus(Version);
		}
	}
}
