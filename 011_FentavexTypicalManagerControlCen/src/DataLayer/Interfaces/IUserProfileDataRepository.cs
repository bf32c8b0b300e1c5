/*
 * User profile repository that adds FindAll and a dedicated lookup for the system administrator
 * profile.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IUserProfileDataRepository : IRepository<IUserProfile>
	{
		IEnumerable<IUserProfile> FindAll();
		IUserProfile GetSysAdminUserProfile();
	}

}
