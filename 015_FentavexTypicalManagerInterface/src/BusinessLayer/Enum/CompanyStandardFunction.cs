/*
 * Company standard actions; a zeroed value means Adjust, because None is 2.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum CompanyStandardFunction
    {
        Adjust = 0,
        Activate = 1,
        None = 2
    }
}
