namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// How selected typicals of a project are divided over locations: in their sorting order, or
    /// by their I/O position.
    /// </summary>
    public enum DivideSetting
    {
        SORTING,
        IOPOSITION,
        // The name the electrical location screen uses for dividing in sorting order, where typicals that already
        // have I/O are asked about.
        SkipTypicalsWithIos = SORTING
    }
}
