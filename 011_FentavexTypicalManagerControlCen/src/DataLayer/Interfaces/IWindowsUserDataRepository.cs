/*
 * Repository of stored Windows users that extends the generic repository with FindAll to list
 * every user.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
    public interface IWindowsUserDataRepository : IRepository<IWindowsUser>
    {
        IEnumerable<IWindowsUser> FindAll();
    }
}
