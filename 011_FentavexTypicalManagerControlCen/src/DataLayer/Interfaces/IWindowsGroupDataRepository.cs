/*
 * Repository of stored Windows groups that extends the generic repository with FindAll to list
 * every group.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
    public interface IWindowsGroupDataRepository : IRepository<IWindowsGroup>
    {
        IEnumerable<IWindowsGroup> FindAll();
    }
}
