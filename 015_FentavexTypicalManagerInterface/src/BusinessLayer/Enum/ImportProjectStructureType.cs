using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Values are implicit from 0, so ByStructureId is the default and order must stay fixed.
    /// </summary>
    public enum ImportProjectStructureType
    {
        ByStructureId,
        ByTagId,
        ByRefId,
        ByHardwareConfiguration,
        ByExternalRefId,
        StructureId = ByStructureId,
        TagId = ByTagId,
        ProjectProductId = ByRefId,
        ExternalRefId = ByExternalRefId
    }
}
