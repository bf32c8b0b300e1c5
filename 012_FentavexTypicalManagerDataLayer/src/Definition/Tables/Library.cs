namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    /// <summary>
    /// Column names of the Library table that the company standard calculation query reads.
    /// </summary>
    internal enum Library
    {
        RootLibraryId
    }
}
