namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// A row of the software locations to link: the columns its grid shows.
    /// </summary>
    public interface ISoftwareLocationTab
    {
        string Name { get; }

        string Description { get; }
    }
}
