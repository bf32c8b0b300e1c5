namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// None is 0 and means no tag code format is set.
    /// </summary>
    public enum TagCodeFormatType
    {
        None = 0,
        Dynamic = 1,
        FixedByLevel = 2,
        // The name the tag code import and export use for the same type.
        Fix = FixedByLevel
    }
}
