/*
 * Key kinds; AutoNumber, Group and None take 3, 4 and 5 implicitly.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum FentavexKeyType
    {
        ModuleBaseKey = 0,
        LibraryProductChildId = 1,
        AttributeIdentifier = 2,
        AutoNumber,
        Group,
        None,
    }
}
