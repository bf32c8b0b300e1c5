/*
 * Copies a Windows group's name and security identifier onto the persisted WindowsGroup entity,
 * after both arguments are null-checked and the base mapping has run.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Mappers
{
    class WindowsGroupMapper : DataEntityMapper<IWindowsGroup, TypicalManager.BusinessLayer.BusinessObjects.WindowsGroup>
    {
        public WindowsGroupMapper()
        {
        }

        public override void MapToDataEntity(IWindowsGroup fromEntity, WindowsGroup toDataEntity)
        {
            NullGuard.NotNull(fromEntity, nameof(fromEntity));
            NullGuard.NotNull(toDataEntity, nameof(toDataEntity));

            // This runs first, so the Group and Sid assigned below take precedence over any value
            // the base gives them.
            base.MapToDataEntity(fromEntity, toDataEntity);

            toDataEntity.Group = fromEntity.Group;
            toDataEntity.Sid = fromEntity.Sid;
        }
    }
}
