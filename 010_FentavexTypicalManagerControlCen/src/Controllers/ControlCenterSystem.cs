namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    /// <summary>
    /// Marks the Control Center's assembly.
    /// </summary>
    internal sealed class ControlCenterSystem
    {
    }
}
