/*
 * Copies a Windows user's user id, Windows group id and security identifier onto the persisted
 * WindowsUser entity, after null checks and the base mapping.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers
{
    class WindowsUserMapper : DataEntityMapper<IWindowsUser, TypicalManager.BusinessLayer.BusinessObjects.WindowsUser>
    {
        public WindowsUserMapper()
        {
        }

        public override void MapToDataEntity(IWindowsUser fromEntity, WindowsUser toDataEntity)
        {
            NullGuard.NotNull(fromEntity, nameof(fromEntity));
            NullGuard.NotNull(toDataEntity, nameof(toDataEntity));

            base.MapToDataEntity(fromEntity, toDataEntity);

            // Only the ids are copied. No repository lookup turns them into loaded objects, unlike
            // the user and user setting mappers.
            toDataEntity.UserId = fromEntity.UserId;
            toDataEntity.WindowsGroupId = fromEntity.WindowsGroupId;
            toDataEntity.Sid = fromEntity.Sid;
        }
    }
}
