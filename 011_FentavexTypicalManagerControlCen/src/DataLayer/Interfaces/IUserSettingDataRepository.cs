/*
 * Repository of stored user settings that extends the generic repository with FindAll to list
 * them.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IUserSettingDataRepository : IRepository<IUserSetting>
	{
		IEnumerable<IUserSetting> FindAll();
	}
}
