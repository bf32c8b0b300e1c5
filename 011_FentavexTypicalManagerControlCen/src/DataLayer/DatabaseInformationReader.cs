/*
 * Inspects the databases on one SQL Server instance, opening and disposing a separate connection
 * per query from the SMO server's connection string. CreateDatabaseEntity rejects system databases
 * and any database without exactly one ApplicationSettings table. It then fills a DatabaseEntity
 * with server-wide memory and compatibility values, which are read for the first accepted database
 * and reused from fields for the rest. UpdateDatabaseEntity fills in the per-database data: the
 * version setting, total size, sys.databases options and file growth.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
	internal class DatabaseInformationReader
	{
		private readonly Server fDatabaseServer;

		/// <summary>
		/// Contains on this list is ordinal and case-sensitive, so only these exact spellings are
		/// filtered here.
		/// </summary>
		private readonly IEnumerable<string> fSystemDatabases = new List<string> { "master", "model", "msdb", "tempdb" };

		/// <summary>
		/// Guards the three server-wide fields below; each stays 0 when its query returns no row or
		/// NULL, and the values are shared by every entity this reader creates.
		/// </summary>
		private bool fMemoryIsRead;
		private long fPhysicalMemoryInMb;
		private int fMaxMemorySetting;
		private int fCompatibilityLevelMax;

		internal DatabaseInformationReader(Server server)
		{
			fDatabaseServer = server;
		}

		internal DatabaseEntity CreateDatabaseEntity(Database smoDatabase)
		{
			if (smoDatabase == null || fSystemDatabases.Contains(smoDatabase?.Name) || !IsTypicalManagerDatabase(smoDatabase))
			{
				return null;
			}

			DatabaseEntity databaseEntity = new DatabaseEntity { Name = smoDatabase.Name, SmoDatabase = smoDatabase };
			// The flag is raised before the reads, so the three server queries run at most once
			// per reader instance however many databases are passed in.
			if (!fMemoryIsRead)
			{
				fMemoryIsRead = true;
				SetSqlServerPhysicalMemoryInMb();
				SetServerMaxMemorySetting();
				SetCompatibilityLevelMax();
			}

			databaseEntity.ConfigurationEntity.SqlServerPhysicalMemoryInMb = fPhysicalMemoryInMb;
			databaseEntity.ConfigurationEntity.SqlServerMaxMemorySettingInMb = fMaxMemorySetting;
			databaseEntity.ConfigurationEntity.SqlServerCompatibilityLevelMax = fCompatibilityLevelMax;
			// Runs after the server values are copied; UpdateDatabaseEntity can also be called
			// alone later to refresh the per-database parts without re-reading server values.
			UpdateDatabaseEntity(databaseEntity);
			return databaseEntity;
		}

		internal void UpdateDatabaseEntity(DatabaseEntity databaseEntity)
		{
			if (databaseEntity == null)
			{
				return;
			}

			databaseEntity.Version = GetDatabaseTmVersion(databaseEntity.Name);
			databaseEntity.Size = GetTmDatabaseSize(databaseEntity.Name);
			SetDatabaseSettingInformation(databaseEntity.Name, databaseEntity.ConfigurationEntity);
			SetDatabaseFileGrowth(databaseEntity.Name, databaseEntity.ConfigurationEntity);
		}

		private Version GetDatabaseTmVersion(string databaseName)
		{
			if (string.IsNullOrWhiteSpace(databaseName))
			{
				return null;
			}

			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				// The settings query must run inside the target database, so the connection
				// switches to it after opening.
				connection.ChangeDatabase(databaseName);
				using (SqlCommand cmd = new SqlCommand(DatabaseDescriptor.GetApplicationSettingValueCommand(ApplicationSettingKey.DatabaseVersion), connection))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						try
						{
							if (reader.Read())
							{
								return new Version(reader.GetString(0));
							}
						}
						catch (Exception)
						{
							// A stored value that Version cannot parse, or a NULL, yields 0.0
							// instead of an exception; no row at all falls through to return null.
							return new Version();
						}
					}
				}
			}

			return null;
		}

		private decimal GetTmDatabaseSize(string databaseName)
		{
			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				using (SqlCommand cmd = new SqlCommand())
				{
					cmd.Parameters.AddWithValue("@databasename", databaseName);
					// size in sys.master_files counts 8 KB pages over all of the database's files;
					// times 8 and divided by 1024 gives MB, e.g. 1280 pages becomes 10.00. An
					// unknown name makes SUM NULL, reported as 0.
					cmd.CommandText = @"SELECT CAST(SUM(size) * 8. / 1024 AS DECIMAL(8, 2))
                        FROM sys.master_files WITH(NOWAIT)
                        WHERE DB_NAME(database_id) = @databasename";
					cmd.Connection = connection;
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						return !reader.Read() || reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
					}
				}
			}
		}

		private void SetSqlServerPhysicalMemoryInMb()
		{
			// Integer division truncates, e.g. 16777215 KB becomes 16383 MB.
			string query = @"SELECT total_physical_memory_kb / 1024 
FROM sys.dm_os_sys_memory";

			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				using (SqlCommand cmd = new SqlCommand(query, connection))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						if (!reader.Read() || reader.IsDBNull(0))
						{
							return;
						}

						fPhysicalMemoryInMb = reader.GetInt64(0);
					}
				}
			}
		}

		private void SetServerMaxMemorySetting()
		{
			// Reads one sys.configurations row by its id; a missing row or NULL leaves the field
			// at 0.
			string query = @"SELECT [value]
FROM sys.configurations c 
WHERE configuration_id = 1544";

			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				using (SqlCommand cmd = new SqlCommand(query, connection))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						if (!reader.Read() || reader.IsDBNull(0))
						{
							return;
						}

						fMaxMemorySetting = reader.GetInt32(0);
					}
				}
			}
		}

		private void SetCompatibilityLevelMax()
		{
			// Reset first so an unrecognised or missing version leaves 0 rather than an earlier
			// value.
			fCompatibilityLevelMax = 0;
			string productVersion;
			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				using (SqlCommand command = new SqlCommand())
				{
					command.CommandText = "SELECT SERVERPROPERTY('ProductVersion')";
					command.Connection = connection;
					using (SqlDataReader reader = command.ExecuteReader())
					{
						productVersion = !reader.Read() || reader.IsDBNull(0) ? "" : reader.GetString(0);
					}
				}
			}

			if (string.IsNullOrEmpty(productVersion) || productVersion.Length < 3)
			{
				return;
			}

			// Only the major-version prefix is compared, e.g. "15.0.2000.5" gives "15." and so
			// 150; prefixes such as "12." or "17." fall to default and keep 0.
			switch (productVersion.Substring(0, 3))
			{
				case "13.":
					fCompatibilityLevelMax = 130;
					return;
				case "14.":
					fCompatibilityLevelMax = 140;
					return;
				case "15.":
					fCompatibilityLevelMax = 150;
					return;
				case "16.":
					fCompatibilityLevelMax = 160;
					return;
				default:
					return;
			}
		}

		private void SetDatabaseSettingInformation(string databaseName, DatabaseConfigurationEntity configurationEntity)
		{
			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				using (SqlCommand cmd = new SqlCommand())
				{
					cmd.Parameters.AddWithValue("@databasename", databaseName);
					cmd.CommandText = @"SELECT is_auto_close_on, compatibility_level, recovery_model
                          FROM sys.databases
                          WHERE name = @databasename";
					cmd.Connection = connection;
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						if (!reader.Read())
						{
							return;
						}

						// Positions follow the SELECT list order; NULL columns, or a name with no
						// row, leave the existing entity values untouched.
						int indexer = 0;

						if (!reader.IsDBNull(indexer))
						{
							configurationEntity.AutoClose = reader.GetBoolean(indexer);
						}

						indexer++;

						if (!reader.IsDBNull(indexer))
						{
							// compatibility_level and recovery_model are tinyint columns, hence
							// GetByte before widening to int.
							configurationEntity.CompatibilityLevel = Convert.ToInt32(reader.GetByte(indexer));
						}

						indexer++;

						if (!reader.IsDBNull(indexer))
						{
							configurationEntity.RecoveryModel = Convert.ToInt32(reader.GetByte(indexer));
						}
					}
				}
			}
		}

		private void SetDatabaseFileGrowth(string databaseName, DatabaseConfigurationEntity configurationEntity)
		{
			// https://stackoverflow.com/questions/2518397/sql-query-to-get-all-data-files-with-filegroup-name-size-and-free-space
			using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();
				using (SqlCommand cmd = new SqlCommand())
				{
					cmd.Parameters.AddWithValue("@databasename", databaseName);
					// GrowthSize is a percentage when is_percent_growth is 1, otherwise the growth
					// page count turned into whole MB, e.g. 8192 pages gives 64.
					cmd.CommandText = @"
SELECT MF.data_space_id, MF.[name], 
	   MF.is_percent_growth,
	   IIF(MF.is_percent_growth = 1, 
	        MF.growth, 
	        CAST(((MF.growth * 8) / 1024.0) AS int)) as GrowthSize
FROM sys.master_files MF
	 INNER JOIN sys.databases DB ON DB.database_id = MF.database_id
WHERE DB_NAME(DB.database_id) = @databasename";
					cmd.Connection = connection;

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							int indexer = 0;

							int fileType = reader.GetInt32(indexer);

							// Rows are matched to entries by comparing data_space_id with FileType
							// as an int; unmatched rows are skipped, and rows sharing a
							// data_space_id overwrite each other so the last one read wins.
							DatabaseFileConfigurationEntity fileConfiguration = configurationEntity.Files.FirstOrDefault(d => (int)d.FileType == fileType);
							if (fileConfiguration != null)
							{
								indexer++;
								fileConfiguration.FileName = reader.GetString(indexer);
								indexer++;
								fileConfiguration.IsGrowthTypePercentage = reader.GetBoolean(indexer);
								indexer++;
								fileConfiguration.Growth = reader.GetInt32(indexer);
							}
						}
					}
				}
			}
		}

		private bool IsTypicalManagerDatabase(Database db)
		{
			try
			{
				using (SqlConnection connection = new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
				{
					connection.Open();
					connection.ChangeDatabase(db.Name);
					using (SqlCommand cmd = new SqlCommand())
					{
						// The database counts as the application's only when exactly one table
						// named ApplicationSettings is visible; zero, or several in different
						// schemas, give false.
						cmd.CommandText =
							"SELECT COUNT(*) FROM information_schema.tables WHERE table_name = 'ApplicationSettings'";
						cmd.Connection = connection;
						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							if (reader.Read())
							{
								return reader.GetInt32(0) == 1;
							}
						}
					}
				}
			}
			catch
			{
				// Any failure, such as a database that cannot be opened or switched into, counts
				// as not belonging to the application.
				return false;
			}

			return false;
		}
	}
}
