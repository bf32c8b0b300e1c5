/*
 * Copies a user into the persisted User data entity. After the base mapping, it replaces the
 * incoming profile with the one stored in the user's own database, hashes the password, and copies
 * the name and flags.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers
{
    class UserMapper : DataEntityMapper<IUser, TypicalManager.BusinessLayer.BusinessObjects.User>
    {
        public UserMapper()
        {
        }

        public override void MapToDataEntity(IUser fromEntity, TypicalManager.BusinessLayer.BusinessObjects.User toDataEntity)
        {
            NullGuard.NotNull(fromEntity, nameof(fromEntity));
            NullGuard.NotNull(toDataEntity, nameof(toDataEntity));

            // This runs before the specific assignments, so the lines below override any value the
            // base sets for the same fields.
            base.MapToDataEntity(fromEntity, toDataEntity);

            var databaseUser = fromEntity as DatabaseUser;

            // Looks up the profile by Oid in the unit of work for the database named on the
            // entity, so the entity points at that database's stored profile.
            var userProfile = DatabaseDataFactory.GetDataUnitOfWork(databaseUser.DatabaseName)
                .UserProfileDataRepository
                .GetByOid(fromEntity.UserProfile.Oid) as UserProfile;

            toDataEntity.UserProfile = userProfile;

            // The plain-text password goes only to the shared hash creator, and the user name is
            // set together with the hash.
            toDataEntity.SetUserAndPassword(fromEntity.UserName, CreatePasswordHash(fromEntity.Password));
            toDataEntity.Name = fromEntity.Name;
            toDataEntity.Enabled = fromEntity.Enabled;
            toDataEntity.SystemAccount = fromEntity.SystemAccount;
        }

        private String CreatePasswordHash(String plainText)
        {
            return NetBase.Instance.HashCreator.Generate(plainText);
        }
    }
}
