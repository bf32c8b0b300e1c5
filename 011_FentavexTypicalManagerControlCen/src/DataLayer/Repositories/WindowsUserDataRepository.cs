/*
 * Repository for Windows users, built on DataRepositoryBase with a WindowsUserMapper. Its
 * constructor runs the same Windows user and group table checks as the group repository. FindAll
 * passes a null filter to Find, and new users are bound to the session. Delete is overridden to
 * remove the row with a direct SQL statement keyed on the entity's OID.
 */
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal class WindowsUserDataRepository : DataRepositoryBase<IWindowsUser, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.WindowsUser>, IWindowsUserDataRepository
    {
        internal WindowsUserDataRepository(DatabaseUnitOfWork databaseUnitOfWork)
          : base(databaseUnitOfWork, new WindowsUserMapper())
        {
            // Both table checks run against the version read on the next line.
            DatabaseUserTable databaseUserTable = new DatabaseUserTable(DatabaseUnitOfWork.ActiveSession.ConnectionString);
            var version = DatabaseUnitOfWork.DatabaseRepository.GetDatabaseVersion();
            databaseUserTable.CheckWindowsUserTables(version);
            databaseUserTable.CheckWindowsGroupTables(version);
        }

        public IEnumerable<IWindowsUser> FindAll()
        {
            // Passes a null filter to the base Find.
            return Find(null);
        }

        internal override Fentavex.TypicalManager.BusinessLayer.BusinessObjects.WindowsUser CreateNewDataEntity()
        {
            // The new user is bound to the repository's session.
            return new Fentavex.TypicalManager.BusinessLayer.BusinessObjects.WindowsUser(Session);
        }

        /// <summary>
        /// A null entity is ignored without error; otherwise the row is removed by an SQL DELETE
        /// sent straight through the session instead of through the base Delete.
        /// </summary>
        public override void Delete(IWindowsUser entity)
        {
            if (entity != null)
            {
                var command = "DELETE FROM [dbo].[WindowsUser] WHERE [OID] = @p0";
                // The entity's Oid is bound as the single parameter @p0 through
                // QueryParameterCollection rather than being written into the SQL text.
                Session.ExecuteNonQuery(command, new QueryParameterCollection(new OperandValue(entity.Oid)));
            }
        }
    }
}
