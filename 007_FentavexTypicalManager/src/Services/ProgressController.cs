using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The progress of a service's running action, as the user interface sees it.
    /// </summary>
    internal sealed class ProgressController : IGuiProgressController
    {
        public bool IsCancelled { get; private set; }

        public EventHandler<GuiActionProgress> OnUpdate { get; set; }

        public void CancelAction()
        {
            IsCancelled = true;
        }

        /// <summary>
        /// A service whose controller lasts over several runs takes back an earlier run's cancel as a run starts.
        /// </summary>
        internal void Restart() => IsCancelled = false;

        public void ClearEvents()
        {
            OnUpdate = null;
        }
    }
}
