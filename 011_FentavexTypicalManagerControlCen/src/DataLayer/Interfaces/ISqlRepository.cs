/*
 * Server-wide SQL Server operations for the control center. They cover the SMO Server, connection
 * strings, login and group checks by Sid, and access-rights checks. They also list databases as
 * DatabaseEntity records and copy, rename, delete or clean them. Raw SQL scripts can run against a
 * TypicalManagerDatabase or a connection string, with or without a transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface ISqlRepository
	{
		Server SqlServer { get; }

		string RequiredServerRolesAsString { get; }
		/// <summary>
		/// TypicalManagerDatabase.ConnectionString calls this with its own name on every read.
		/// </summary>
		string GetSqlDatabaseConnectionString(string databaseName);
		bool CreateGroupLogin(string sid);
		bool WindowsGroupExist(string sid);
		bool CreateWindowsServerLogin(string sid, string password);
		bool WindowsLoginInTMGroup(string sid);
		bool WindowsGroupInTMGroup(string sid);
		bool WindowsLoginExist(string sid);
		bool HasSufficientAccessRights();
		string GetConnectedSqlServerName();

		DatabaseConnectionLogin GetCurrentConnectionDetails();

		void CopyTMDatabase(IDatabaseConnectionLogin loginInfo, string databaseName, string newName);
		bool IsConnectedToSqlServer();
		List<DatabaseEntity> GetDatabases();
		DatabaseEntity GetDatabaseEntityByName(string name);
		List<string> GetServerLoginNames();
		bool IsDatabaseNameUniqueInSqlServer(string databaseName);
		void RenameTMDatabase(string databaseName, string newName);
		void DeleteTMDatabase(string databaseName);
		void CleanDatabase(TypicalManagerDatabase database);

		/// <summary>
		/// The transactional overloads take optional SqlParameters. The non-transactional overload
		/// that takes a TypicalManagerDatabase takes none.
		/// </summary>
		void ExecuteNonQueryWithTransaction(TypicalManagerDatabase database, string sqlUpdateScript,
			params SqlParameter[] sqlParameters);
		void ExecuteNonQueryWithTransaction(string connectionString, string sqlUpdateScript, params SqlParameter[] sqlParameters);
		void ExecuteNonQuery(TypicalManagerDatabase database, string sqlUpdateScript);
		void ExecuteNonQuery(string connectionString, string sqlUpdateScript, params SqlParameter[] sqlParameters);

		bool ExecuteQueryReturnsResult(TypicalManagerDatabase database, string query);
		DataTable ExecuteQueryWithResult(TypicalManagerDatabase database, string query);
		bool IsLoginUserSysAdmin();
		/// <summary>
		/// TypicalManagerDatabase.SetDatabaseValues calls this before it recomputes the version
		/// status from the entity's Version.
		/// </summary>
		void RefreshDatabaseEntity(DatabaseEntity databaseEntity);
	}
}
