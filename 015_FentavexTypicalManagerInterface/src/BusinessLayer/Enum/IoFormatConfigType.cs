using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Numeric members equal their radix, for example Hexadecimal = 16; negative values mark
    /// non-numeric parts.
    /// </summary>
    public enum IoFormatConfigType
    {
        // List enums and assign values in a set to string by using query.
        Separator = -2,
        Code = -1,
        None = 0,
        Octal = 8,
        Decimal = 10,
        Hexadecimal = 16,
    }
}
