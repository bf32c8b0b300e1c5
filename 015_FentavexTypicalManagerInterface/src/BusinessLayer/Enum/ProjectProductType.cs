/*
 * Project product kinds, implicitly 0 to 3, with None as zero.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ProjectProductType
    {
        None,
        ProjectProduct,
        HardwareProduct,
        Sub
    }
}
