/*
 * Declares the contract for the running application and its signed-in users. It covers the
 * application's id, name, version and level, the module and user permission lists, and checks
 * against them. It also covers finding, creating, saving, reloading and resetting users, and
 * clearing the session.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
public interface ICurrentUserContext
	{
	Guid ApplicationId { get; }
	ApplicationLevel Level { get; }
	string ApplicationName { get; }
	/// <summary>
	/// Takes the enum level and a separate custom level string, but Level only exposes the enum, so
	/// the string cannot be read back through this interface.
	/// </summary>
	void SetLevel(ApplicationLevel applicationLevel,string ApplicationLevelCustom);
	string ApplicationVersion { get; }
	List<ModulePermission> ModulePermissions { get; }
	List<UserPermission> UserPermissions { get; }
	string GetUserName(Guid fromLibraryUserNo);
	bool IsUserAllowed(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.User excludedUser);
	bool HasUserPermission(UserPermission userPermission);
	bool HasModulePermission(ModulePermission requirement);
	bool IsLicenseValid();
	bool CanAccessUser(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IUser user);
	User FindUser(string name);
	/// <summary>
	/// Unlike FindUser, which matches on the name alone, this takes both a name and a password.
	/// </summary>
	User FindUserByCredentials(string name,string password);
	void SaveUser(User user);
	void ResetUsers();
	void ReloadUsers();
	User CreateUser();
	User CreateUserWithPassword(string name,string password);
	void ClearSession();
	void GrantModulePermission(ModulePermission requirement);
	void SetReadOnly(bool force);
	User GetUser(int userOid);
	void SetLoggedInUserFresh(User user);
	}
}
