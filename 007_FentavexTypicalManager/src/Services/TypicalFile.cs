namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A typical document file read from disk.
    /// </summary>
    public class TypicalFile
    {
    }
}
