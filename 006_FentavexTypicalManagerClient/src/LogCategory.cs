namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The part of the program a log entry is about.
    /// </summary>
    public enum LogCategory
    {
        Generate,
        OpenProductStructureTree
    }
}
