using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Common.UI.Controllers
{
    /// <summary>
    /// Hands a running import's progress to the window that shows it, and its cancel back.
    /// </summary>
    public class GuiProgressController : IGuiProgressController
    {
        public bool Cancelled { get; private set; }

        public EventHandler<GuiActionProgress> OnUpdate { get; set; }

        public void Report(object sender, WaitAction action, string title)
        {
            OnUpdate?.Invoke(sender, new GuiActionProgress { WaitAction = action, RunningActionTitle = title });
        }

        public void CancelAction() => Cancelled = true;

        public void ClearEvents() => OnUpdate = null;
    }
}
