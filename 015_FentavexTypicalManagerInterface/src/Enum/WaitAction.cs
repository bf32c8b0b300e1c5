/*
 * Names the action a wait form reports. The first 39 members take 0 to 38 from their position, so
 * inserting one among them renumbers the rest. The names after LoadProductConfiguration are
 * aliases.
 */
namespace Fentavex.TypicalManager.Interface.Enum
{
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
        Pleasewait,
        UpdateProductConfiguration,
        AttributeLink,
        FormatAllValue,
        GetPrefixesAction,
        Wait,
        StartingImport,
        ValidatingRules,
        IoPanel_CalculatingStatuses,
        ImportProjectStructure,
        AssignSpareIoToProject,
        SpareIO,
        UpdateView,
        LoadingDataFromServer,
        Link,
        CompileAndSaveDataset,
        // Building a dashboard's data source before it shows.
        PrepareQuery,
        // Building a report's preview.
        Reporting,
        /// <summary>
        /// LoadProductConfiguration is 38, the last positional member. A new action belongs here,
        /// because one appended after the last alias would take Loading + 1, which is 6, the value
        /// of Processing.
        /// </summary>
        LoadProductConfiguration,
        // The names the client's controls use for the same actions.
        ArticleValidateBeeFinity = Validate,
        /// <summary>
        /// Save, WaitCommit, Persisting, SaveData and ComponentCatalog_Save all equal Saving (9),
        /// so ToString on that value may return any of these names.
        /// </summary>
        Save = Saving,
        WaitCommit = Saving,
        Persisting = Saving,
        Delete = Deleting,
        Copy = Copying,
        PercentageLoading = Loading,
        Import = Importing,
        LoadData = Loading,
        LoadingData = Loading,
        DividingIo = Divide,
        Dividing = Divide,
        Closing = FinishingUp,
        Sync = Synchronizing,
        SaveData = Saving,
        ChangeEntity = Updating,
        ComponentCatalog_Save = Saving,
        Calculating = Processing,
        DividingTypicals = Divide,
        CopyingToProject = Copying,
        ExportCogineerFile = Exporting,
        ShowForm = Pleasewait,
        ChangingScreens = Pleasewait,
        Data = Loading,
        InitializingData = Initialize,
        ExportDocument = Exporting,
        RefreshFields = Updating,
        ReloadProductClassification = Loading,
        ShowHardwareProductConfiguration = Loading
    }
}
