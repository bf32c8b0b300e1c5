namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// How selected typicals of a project are divided over locations: in their sorting order, or
    /// by their I/O position.
    /// </summary>
    public enum DivideSetting
    {
        SORTING,
        IOPOSITION
    }
}
