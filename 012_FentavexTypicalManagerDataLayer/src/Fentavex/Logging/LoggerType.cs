namespace Fentavex.Logging
{
    /// <summary>
    /// The timed steps of the client, each written to the trace under its name.
    /// </summary>
    public enum LoggerType
    {
        ProjectStructureTreeGetData
    }
}
