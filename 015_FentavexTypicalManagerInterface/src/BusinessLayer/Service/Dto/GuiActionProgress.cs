using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto
{
    /// <summary>
    /// Progress of a running action, shown in the progress dialog.
    /// </summary>
    public class GuiActionProgress
    {
        public WaitAction WaitAction { get; set; }
        public string RunningActionTitle { get; set; }
    }
}
