/*
 * Per-database operations: read the schema version and role names, check and create Windows users
 * and groups by name or Sid, and add a user to a role. It also initializes a newly created
 * database with a list of users.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IDatabaseRepository
	{
		System.Version GetDatabaseVersion();
		List<string> GetDatabaseRolesByName();
		bool CreateWindowsDatabaseUser(string username);
		bool WindowsUserInTMGroup(string username, string sid);
		bool AddWindowsUserToDatabase(string username, string role);
		bool WindowsUserExist(string username);
		bool WindowsGroupExist(string sid);
		bool WindowsGroupInTMGroup(string sid);
		bool CreateWindowsDatabaseGroup(string sid);
		void InitializeCreatedDatabase(List<string> usersToAdd);
	}
}
