/*
 * Repository for user profiles, built on DataRepositoryBase with a UserProfileMapper. Its
 * constructor makes the same public-column call as the user repository. FindAll returns only
 * public profiles, and GetSysAdminUserProfile picks the profile flagged as fixed.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal class UserProfileDataRepository : DataRepositoryBase<IUserProfile, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.UserProfile>, IUserProfileDataRepository
    {
        internal UserProfileDataRepository(DatabaseUnitOfWork databaseUnitOfWork)
          : base(databaseUnitOfWork, new UserProfileMapper())
        {
            // The same call as in the UserDataRepository constructor, so it runs again whenever
            // either repository is built.
            DatabaseUserProfileTable.CreateUserProfilePublicColumn(DatabaseUnitOfWork.ActiveSession.ConnectionString);
        }

        public IEnumerable<IUserProfile> FindAll()
        {
            // Only profiles whose Public flag is true are returned, so non-public profiles need
            // another query.
            return Find(x => x.Public);
        }

        internal override Fentavex.TypicalManager.BusinessLayer.BusinessObjects.UserProfile CreateNewDataEntity()
        {
            return new Fentavex.TypicalManager.BusinessLayer.BusinessObjects.UserProfile(Session);
        }

        public IUserProfile GetSysAdminUserProfile()
        {
            // Selects by the IsFixed flag rather than by name.
            return Get(x => x.IsFixed);
        }
    }
}
