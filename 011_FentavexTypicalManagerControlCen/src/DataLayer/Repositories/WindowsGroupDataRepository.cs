/*
 * Repository for Windows groups, built on DataRepositoryBase with a WindowsGroupMapper. Its
 * constructor reads the database version and checks both the Windows user tables and the Windows
 * group tables against it. FindAll passes a null filter to Find, and CreateNewDataEntity binds new
 * groups to the session.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal class WindowsGroupDataRepository : DataRepositoryBase<IWindowsGroup, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.WindowsGroup>, IWindowsGroupDataRepository
    {
        internal WindowsGroupDataRepository(DatabaseUnitOfWork databaseUnitOfWork)
          : base(databaseUnitOfWork, new WindowsGroupMapper())
        {
            // The table checker is created before the version is read, but the two checks still
            // run only after the version is available.
            DatabaseUserTable databaseUserTable = new DatabaseUserTable(DatabaseUnitOfWork.ActiveSession.ConnectionString);
            var version = DatabaseUnitOfWork.DatabaseRepository.GetDatabaseVersion();
            // The user tables are checked too, not just the group tables, each time the repository
            // is constructed.
            databaseUserTable.CheckWindowsUserTables(version);
            databaseUserTable.CheckWindowsGroupTables(version);
        }

        public IEnumerable<IWindowsGroup> FindAll()
        {
            // Passes a null filter to the base Find.
            return Find(null);
        }

        internal override Fentavex.TypicalManager.BusinessLayer.BusinessObjects.WindowsGroup CreateNewDataEntity()
        {
            // The new group is bound to the repository's session.
            return new Fentavex.TypicalManager.BusinessLayer.BusinessObjects.WindowsGroup(Session);
        }
    }
}
