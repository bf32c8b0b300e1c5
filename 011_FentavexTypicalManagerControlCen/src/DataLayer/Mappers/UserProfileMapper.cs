/*
 * Copies a user profile's name and permissions onto the persisted UserProfile entity after the
 * base mapping, with no database lookup.
 */
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers
{
    class UserProfileMapper : DataEntityMapper<IUserProfile, TypicalManager.BusinessLayer.BusinessObjects.UserProfile>
    {
        public UserProfileMapper()
        {
        }

        public override void MapToDataEntity(IUserProfile fromEntity, UserProfile toDataEntity)
        {
            // Both arguments are checked first, so a null on either side fails before the base
            // mapping writes anything.
            NullGuard.NotNull(fromEntity, nameof(fromEntity));
            NullGuard.NotNull(toDataEntity, nameof(toDataEntity));

            base.MapToDataEntity(fromEntity, toDataEntity);

            toDataEntity.Name = fromEntity.Name;
            toDataEntity.UserPermissions = fromEntity.UserPermissions;
        }
    }
}
