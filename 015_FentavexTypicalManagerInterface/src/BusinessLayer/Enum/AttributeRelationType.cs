/*
 * Kinds of attribute relation. Constraint takes 7 after TakeOver, and LookUp and Takeover are
 * aliases of 5 and 6.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum AttributeRelationType
    {
        None = 0,
        Text = 1,
        Numeric = 2,
        Select = 3,
        Article = 4,
        LookUpList = 5,
        TakeOver = 6,
        Constraint,
        LookUp = LookUpList,
        Takeover = TakeOver,
    }
}
