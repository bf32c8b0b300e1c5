/*
 * Copies a user setting onto the persisted UserSetting entity. It resolves the owning user from
 * the database named on the incoming setting, then copies the control, data, form, name and
 * settings values.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers
{
    class UserSettingMapper: DataEntityMapper<IUserSetting, TypicalManager.BusinessLayer.BusinessObjects.UserSetting>
    {
        public UserSettingMapper()
        {
        }

        public override void MapToDataEntity(IUserSetting fromEntity, TypicalManager.BusinessLayer.BusinessObjects.UserSetting toDataEntity)
        {
            NullGuard.NotNull(fromEntity, nameof(fromEntity));
            NullGuard.NotNull(toDataEntity, nameof(toDataEntity));

            base.MapToDataEntity(fromEntity, toDataEntity);

            var databaseUserSetting = fromEntity as DatabaseUserSetting;

            // Prefers the user Oid already on the target; the incoming setting's user is used only
            // when the target has none. For example, a target linked to user 5 stays with 5 even
            // if the incoming setting names user 7.
            var idUser = toDataEntity.User?.Oid ?? databaseUserSetting.User.Oid;

            // The user is re-read from that database's repository. If the result is not a User,
            // the as cast gives null and the entity's User becomes null.
            var user = DatabaseDataFactory.GetDataUnitOfWork(databaseUserSetting.DatabaseName)
                .UserDataRepository
                .GetByOid(idUser) as User;

            toDataEntity.User = user;
            toDataEntity.Control = fromEntity.Control;
            toDataEntity.Data = fromEntity.Data;
            toDataEntity.Form = fromEntity.Form;
            toDataEntity.Name = fromEntity.Name;
            toDataEntity.Settings = fromEntity.Settings;
        }
    }
}
