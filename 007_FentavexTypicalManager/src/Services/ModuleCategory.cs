namespace Fentavex.TypicalManager
{
    /// <summary>
    /// What a drawing tool's importer brings into the library.
    /// </summary>
    public enum ModuleCategory
    {
        Typicals
    }
}
