/*
 * Kinds of attribute value set. None is 3, not 0, so a zeroed value is Unknown. The unnumbered
 * members continue from 4 to 13.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum AttributeValueSetType
    {
        Unknown = 0,
        Key = 1,
        Value = 2,
        None = 3,
        AttributeConfigLibraryLink,
        AttributeConstraint,
        Fixed,
        Keyset,
        RelationTakeOverIgnoring,
        Source,
        TakeOver,
        Variable,
        UseValueList,
        UseValueSet,
        ValueSetValue = Value,
        NoValueSet = None,
    };
}
