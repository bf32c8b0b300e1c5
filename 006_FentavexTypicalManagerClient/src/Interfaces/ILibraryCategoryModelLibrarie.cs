namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>A category row of a library tree, shown by its name.</summary>
    public interface ILibraryCategoryModelLibrarie
    {
        string Name { get; }
    }
}
