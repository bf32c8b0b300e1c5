using System.Linq;
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
    /// <summary>
    /// Read-only access to Windows groups stored in a database.
    /// </summary>
    public static class GroupFactory
    {
        /// <summary>
        /// Method that returns all WindowsGroups of the supplied database as Business Entities
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns>WindowsGroups</returns>
        public static List<WindowsGroup> GetAllGroupsFromTable(string databaseName)
        {
            // Goes through the cached unit of work, so it throws when the database is missing or
            // below the minimum version.
            return WindowsGroupMapper.ToBusinessEntity(DatabaseDataFactory.GetDataUnitOfWork(databaseName).WindowsGroupDataRepository.FindAll(), databaseName).ToList();
        }
    }
}
