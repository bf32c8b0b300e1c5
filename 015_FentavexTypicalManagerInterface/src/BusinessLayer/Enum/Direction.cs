namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// None is 0, so an unset direction has no orientation.
    /// </summary>
    public enum Direction
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        // The name the typical configuration uses for an unset direction.
        Undefined = None
    }
}
