using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Common.UI.Common.DevExpressSupport
{
    public static class ControlUtils
    {
        /// <summary>
        /// The one instance of the given dialog controller.
        /// </summary>
        public static IFormDialogController GetFormDialogController<T>() where T : class, IFormDialogController => TypicalSingleton<T, IFormDialogController>.Instance;

        /// <summary>
        /// The one progress dialog controller.
        /// </summary>
        public static IDialogProgressController GetDialogProgressController() => DialogProgressController.Instance;
    }
}
