/*
 * Repository for user settings, built on DataRepositoryBase with a UserSettingMapper. Unlike the
 * user and Windows repositories, its constructor runs no schema calls. FindAll passes a null
 * filter to Find, and CreateNewDataEntity binds new settings to the session.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Helpers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    internal class UserSettingDataRepository : DataRepositoryBase<IUserSetting, Fentavex.TypicalManager.BusinessLayer.BusinessObjects.UserSetting>, IUserSettingDataRepository
    {
        internal UserSettingDataRepository(DatabaseUnitOfWork databaseUnitOfWork)
          : base(databaseUnitOfWork, new UserSettingMapper())
        {
        }


        public IEnumerable<IUserSetting> FindAll()
        {
            // Passes a null filter to the base Find.
            return Find(null);
        }

        internal override Fentavex.TypicalManager.BusinessLayer.BusinessObjects.UserSetting CreateNewDataEntity()
        {
            // The new setting is bound to the repository's session.
            return new Fentavex.TypicalManager.BusinessLayer.BusinessObjects.UserSetting(Session);
        }
    }
}
