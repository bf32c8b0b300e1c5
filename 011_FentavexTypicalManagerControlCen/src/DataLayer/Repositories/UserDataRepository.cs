/*
 * Repository for user records, built on DataRepositoryBase with a UserMapper. Before it is used,
 * its constructor works through the active session's connection string. It calls
 * CreateUserProfilePublicColumn, reads the database version, and checks the Windows user and group
 * tables against that version. FindAll passes a null filter to Find, and CreateNewDataEntity
 * creates a User bound to the repository's session.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal class UserDataRepository : DataRepositoryBase<IUser, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.User>, IUserDataRepository
    {
        internal UserDataRepository(DatabaseUnitOfWork databaseUnitOfWork)
          : base(databaseUnitOfWork, new UserMapper())
        {
            // These schema calls run every time the repository is constructed, not once per
            // database.
            DatabaseUserProfileTable.CreateUserProfilePublicColumn(DatabaseUnitOfWork.ActiveSession.ConnectionString);

            // The version is read first because both table checks need it.
            var version = DatabaseUnitOfWork.DatabaseRepository.GetDatabaseVersion();
            DatabaseUserTable databaseUserTable = new DatabaseUserTable(DatabaseUnitOfWork.ActiveSession.ConnectionString);
            databaseUserTable.CheckWindowsUserTables(version);
            databaseUserTable.CheckWindowsGroupTables(version);
        }

        public IEnumerable<IUser> FindAll()
        {
            // Passes a null filter to the base Find.
            return Find(null);
        }

        internal override Fentavex.TypicalManager.BusinessLayer.BusinessObjects.User CreateNewDataEntity()
        {
            // The new entity is bound to the repository's session.
            return new Fentavex.TypicalManager.BusinessLayer.BusinessObjects.User(Session);
        }
    }
}
