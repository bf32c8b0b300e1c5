using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    /// <summary>
    /// Provides access to common Smart Client controller services.
    /// </summary>
	public class ControlCenterControllerContext
	{
        /// <summary>
        /// Provides an easy access to progress controller.
        /// </summary>
        public IDialogProgressController Progress
        {
            // Both properties return process-wide singletons on every access, and this class holds
            // no state. Separate instances therefore share the same controllers.
            get { return DialogProgressController.Instance; }
        }

        /// <summary>
        /// Provides an easy access to form dialog controller.
        /// </summary>
        public IControlCenterDialogController FormDialog
        {
            get
            {
                return ControlCenterDialogController.Instance;
            }
        }
    }
}
