namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum
{
    /// <summary>
    /// None means no activity is claimed.
    /// </summary>
    public enum TeamActivityStatus
    {
        None,
        CalculateConfiguration,
        Import,
        Generate,
        // Printing a report or document.
        Report,
        // The name the client's menu uses for the same status.
        Recalculation = CalculateConfiguration,
        GE_ExecutingGeneration = Generate,
        // The names the client's controllers use.
        Idle = None,
        Generating = Generate,
        CalculatingClient = CalculateConfiguration,
        SavingLayout = Report,
    }
}
