namespace Fentavex.TypicalManager.Interface.Enum
{
    /// <summary>
    /// A stored yes/no that may be unset.
    /// </summary>
    public enum eLogicalBit
    {
        CUnset,
    }
}
