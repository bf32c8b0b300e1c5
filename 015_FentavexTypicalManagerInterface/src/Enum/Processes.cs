namespace Fentavex.TypicalManager.Interface.Enum
{
    /// <summary>
    /// Processes checked by IProcessController.IsAllowedToContinue; None is zero so an unset value
    /// means no process.
    /// </summary>
    public enum Processes
    {
        None = 0,
        PrintDashboard = 1,
        GenerateOutput = 2,
        OpenForm = 3,
        ImportExport = 4,
        CalculateProjectView = 5,
        // Printing a rich-text document; no condition holds it back.
        WaitForDesignerOff = 6,
        ExportToExcel = 7,
        // The name the menu executors use for opening a screen from the menu.
        Application_MenuSelection_Synchronization = OpenForm,
        PrintDashBoard = PrintDashboard,
        DashbordViewer = PrintDashboard,
        GenerateOutPut = GenerateOutput,
        GenerateElectricalLocations = GenerateOutput,
        ScadaGeneration = GenerateOutput,
        ExecuteProjectConfigurationCalculationMain = CalculateProjectView,
        // The I/O panel's import.
        InOutConfiguration = ImportExport,
        // The import/export screens' check of the project view's status.
        View = ImportExport,
        ImportExportProcess = ImportExport,
        BulkUpdatingSignals = ImportExport,
        ProjectProductOverview = ImportExport,
        // The document designer's saving of the document to a file.
        SettingSaving = WaitForDesignerOff,
    }
}
