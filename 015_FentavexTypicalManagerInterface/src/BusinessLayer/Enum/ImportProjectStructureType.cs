/*
 * How imported project structure rows are matched, numbered implicitly from ByStructureId = 0 to
 * StructureAndTagImport = 5. The later names are aliases, so ProjectProductId and One both equal
 * ByRefId (2).
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ImportProjectStructureType
    {
        ByStructureId,
        ByTagId,
        ByRefId,
        ByHardwareConfiguration,
        ByExternalRefId,
        // Matched by structure id, with the tag columns imported too.
        StructureAndTagImport,
        StructureId = ByStructureId,
        TagId = ByTagId,
        ProjectProductId = ByRefId,
        ExternalRefId = ByExternalRefId,
        Structure = ByStructureId,
        Tag = ByTagId,
        One = ByRefId,
        ImportByExternalRefId = ByExternalRefId
    }
}
