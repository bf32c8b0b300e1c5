namespace Fentavex.TypicalManager.Interface.Enum
{
    /// <summary>
    /// Verb shown by the wait form for the running action; Divide breaks the -ing pattern but is
    /// used as named.
    /// </summary>
    public enum WaitAction
    {
        Copying,
        Deleting,
        Divide,
        Importing,
        Inserting,
        Loading,
        Processing,
        Reading,
        Removing,
        Saving,
        Updating,
        Cancelling,

        Exporting,

        Cleaning,

        Creating,

        Synchronizing,
        FinishingUp,
        Validate,
        RetryCriticalLicenseIssues,
        Initialize,
        Link,
        // The names the client's controls use for the same actions.
        WaitCommit = Saving,
        Delete = Deleting,
        Copy = Copying,
        ComponentCatalog_Save = Saving
    }
}
