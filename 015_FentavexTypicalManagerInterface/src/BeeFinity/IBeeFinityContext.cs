namespace Fentavex.TypicalManager.Interface.BeeFinity
{
    /// <summary>
    /// The catalogue settings of the current company standard: its API key and content language.
    /// </summary>
    public interface IBeeFinityContext
    {
        bool HasApiKey { get; }
        string ApiKey { get; }
        string ApiLanguage { get; }
    }
}
