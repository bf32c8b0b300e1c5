/*
 * User repository for one database that adds FindAll; WindowsUser loads its user through GetByOid.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IUserDataRepository : IRepository<IUser>
	{
		IEnumerable<IUser> FindAll();
	}
}
