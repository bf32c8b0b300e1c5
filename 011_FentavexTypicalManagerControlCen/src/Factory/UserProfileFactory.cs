using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{

    /// <summary>
    /// Repository and unit of work can be replaced through the static properties; when set, they
    /// apply to every database name.
    /// </summary>
    public static class UserProfileFactory
    {
        public static IUserProfileDataRepository UserProfileRepository
        {
            get;
            set;
        }

        /// <summary>
        /// In case of unit testing we can override with DI desired unit of work
        /// Default → DatabaseDataFactory.GetDataUnitOfWork
        /// </summary>
        public static IDatabaseUnitOfWork DataUnitOfWork
        {
            get;
            set;
        }

        private static IDatabaseUnitOfWork GetDataUnitOfWork(string database)
        {
            return DataUnitOfWork ?? DatabaseDataFactory.GetDataUnitOfWork(database);
        }

        /// <summary>
        /// An assigned UserProfileRepository wins over both the unit of work override and the
        /// per-database default.
        /// </summary>
        private static IUserProfileDataRepository GetUserProfileRepository(string database)
        {
            return UserProfileRepository ?? UserProfileFactory.GetDataUnitOfWork(database).UserProfileDataRepository;
        }

        /// <summary>
        /// Method that returns the user profile with the supplied name
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="database"></param>
        /// <returns>IUserProfile</returns>
        public static IUserProfile GetProfileByName(string profileName, string database)
        {
            return UserProfileMapper.ToBusinessEntity(GetUserProfileRepository(database).Get(x => x.Name == profileName), database);
        }

        /// <summary>
        /// Method that gets all user profiles from a table / TM database.
        /// </summary>
        /// <returns>List of IUserProfiles</returns>
        public static List<IUserProfile> GetRolesOfDatabase(string database)
        {
            return UserProfileMapper.ToBusinessEntity(GetUserProfileRepository(database).FindAll(), database).Cast<IUserProfile>().ToList();
        }

        public static DatabaseUserProfile MapUserProfileEntity(IUserProfile userProfile, string databaseName)
        {
            return UserProfileMapper.ToBusinessEntity(userProfile, databaseName);
        }

        /// <summary>
        /// Method that returns the user profile with the supplied id
        /// </summary>
        /// <param name="database"></param>
        /// <param name="userProfileId"></param>
        /// <returns>DatabaseUserProfile</returns>
        public static DatabaseUserProfile GetUserProfileByOid(string database, int userProfileId)
        {
            return UserProfileMapper.ToBusinessEntity(GetUserProfileRepository(database).GetByOid(userProfileId), database);
        }
    }
}
