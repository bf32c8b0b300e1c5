/*
 * Applies the corrections an IOptimizeDatabaseConfigurationEntity flags for one database, running
 * ALTER DATABASE statements and an optional server memory change over one connection that Optimize
 * opens and every helper reuses. Steps run in a fixed order: growth for each flagged file, auto
 * close off, recovery model, compatibility level, then server memory last.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
	internal class DatabaseOptimizeHandler
	{
		private readonly Server fDatabaseServer;

		internal DatabaseOptimizeHandler(Server server)
		{
			fDatabaseServer = server;
		}

		public bool DisableSetServerMemory { get; set; }

		/// <summary>
		/// Raised only after the memory script completes, so the server-wide setting changes at
		/// most once per handler even across many databases; a failing script leaves it false.
		/// </summary>
		private bool fServerMaxMemoryIsSet;

		public void Optimize(string databaseName, IOptimizeDatabaseConfigurationEntity optimizeEntity)
		{
			using (SqlConnection connection =
				new SqlConnection(fDatabaseServer.ConnectionContext.ConnectionString))
			{
				connection.Open();

				foreach (var file in optimizeEntity.FileConfiguration)
				{
					if (file.NeedsOptimizeFile)
					{
						SetFileGrowth(connection, databaseName, file);
					}
				}

				if (optimizeEntity.NeedsOptimizeAutoClose)
				{
					SetAutoClose(connection, databaseName);
				}

				if (optimizeEntity.NeedsOptimizeRecoveryModel)
				{
					SetRecoveryModel(connection, databaseName, DatabaseConfigurationEntity.RequiredRecoveryModel);
				}

				if (optimizeEntity.NeedsOptimizeCompatibilityLevel)
				{
					SetCompatibilityLevel(connection, databaseName, optimizeEntity.SqlServerCompatibilityLevelMax);
				}

				if (optimizeEntity.NeedsOptimizeSqlServerMemory && !DisableSetServerMemory && !fServerMaxMemoryIsSet)
				{
					SetServerMaxMemory(connection, optimizeEntity.RecommendedSqlServerMemoryInMb);
				}
			}
		}

		/// <summary>
		/// Database names go inside brackets, so a closing bracket is doubled, e.g. a]b becomes
		/// [a]]b]; EscapeLiteral likewise doubles single quotes for the N'...' file name.
		/// </summary>
		private static string EscapeIdentifier(string name)
		{
			return name?.Replace("]", "]]");
		}

		private static string EscapeLiteral(string value)
		{
			return value?.Replace("'", "''");
		}

		private void SetRecoveryModel(SqlConnection connection, string databaseName, int recoveryModel)
		{
			// A recoveryModel of 3 produces SIMPLE; every other value produces FULL.
			using (SqlCommand command = new SqlCommand(
				"ALTER DATABASE [" + EscapeIdentifier(databaseName) + "] SET RECOVERY " + (recoveryModel == 3 ? "SIMPLE" : "FULL"),
				connection))
			{
				command.ExecuteNonQuery();
			}
		}

		private void SetCompatibilityLevel(SqlConnection connection, string databaseName, int compatibilityLevel)
		{
			using (SqlCommand command = new SqlCommand(
				$"ALTER DATABASE [{EscapeIdentifier(databaseName)}] SET COMPATIBILITY_LEVEL = {compatibilityLevel}", connection))
			{
				command.ExecuteNonQuery();
			}
		}

		private void SetFileGrowth(SqlConnection connection, string databaseName, IDatabaseFileConfigurationEntity file)
		{
			using (SqlCommand command =
				new SqlCommand(
					$"ALTER DATABASE [{EscapeIdentifier(databaseName)}] MODIFY FILE (NAME = N'{EscapeLiteral(file.FileName)}', FILEGROWTH = {DatabaseFileConfigurationEntity.RequiredGrowthPercentage}%)",
					connection))
			{
				command.ExecuteNonQuery();
			}
		}

		private void SetAutoClose(SqlConnection connection, string databaseName)
		{
			using (SqlCommand command = new SqlCommand("ALTER DATABASE [" + EscapeIdentifier(databaseName) + "] SET AUTO_CLOSE OFF",
				connection))
			{
				command.ExecuteNonQuery();
			}
		}

		private void SetServerMaxMemory(SqlConnection connection, long serverMemoryInMb)
		{
			// The script begins with USE master, which switches the shared connection; it is the
			// final step in Optimize, so no later statement in that call is affected.
			const string query = @"USE master
EXEC sp_configure 'show advanced options', 1
RECONFIGURE WITH OVERRIDE
EXEC sys.sp_configure 'max server memory (MB)','{0}';
RECONFIGURE;";
			using (SqlCommand command = new SqlCommand(string.Format(query, serverMemoryInMb), connection))
			{
				command.ExecuteNonQuery();
				fServerMaxMemoryIsSet = true;
			}
		}
	}
}
