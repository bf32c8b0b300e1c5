namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The running program's name and version, as the main form's title shows them.
    /// </summary>
    public interface IAssemblyHandlerController
    {
        string ApplicationName { get; }

        string Version { get; }
    }
}
