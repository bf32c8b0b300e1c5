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
        // The name the client's menu uses for the same status.
        Recalculation = CalculateConfiguration,
        // The names the client's controllers use.
        Idle = None,
        Generating = Generate,
    }
}
