namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Each value equals the bit width of its type, for example Word = 16 bits and QWord = 64.
    /// </summary>
    public enum IoDataType
    {
        // List enums and assign THE VALUES load into UNIO
        None = 0,
        Bool = 1,
        Byte = 8,
        Word = 16,
        DWord = 32,
        QWord = 64,
    }
}
