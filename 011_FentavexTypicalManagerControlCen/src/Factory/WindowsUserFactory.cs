/*
 * Reads Windows users for a named database through the unit of work from DatabaseDataFactory,
 * mapping them to business objects with that name, and resolves a SID to an account name through
 * the shared DomainProvider instance.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
	public static class WindowsUserFactory
	{
		public static List<WindowsUser> GetAll(string databaseName)
		{
			return DatabaseDataFactory.GetDataUnitOfWork(databaseName).WindowsUserDataRepository.FindAll().ToBusinessEntity(databaseName).ToList();
		}

		public static WindowsUser GetBySid(string sid, string databaseName)
		{
			// The class keeps no state, so every call fetches the unit of work by database name
			// again.
			return DatabaseDataFactory.GetDataUnitOfWork(databaseName).WindowsUserDataRepository.Get(x => x.Sid == sid).ToBusinessEntity(databaseName);
		}

		public static List<IWindowsUser> GetAllInGroup(string databaseName, WindowsGroup group)
		{
			// The group must not be null because its Oid is read; these results skip the
			// ToBusinessEntity mapping.
			return DatabaseDataFactory.GetDataUnitOfWork(databaseName).WindowsUserDataRepository.Find(x => x.WindowsGroupId == group.Oid).ToList();
		}

		public static string GetUserPrincipalName(string sid)
		{
			var domainUser = DomainProvider.Instance.FindUserBySid(sid);
			// Yields null when no directory user matches the SID.
			return domainUser?.SamAccountName;
		}
	}
}
