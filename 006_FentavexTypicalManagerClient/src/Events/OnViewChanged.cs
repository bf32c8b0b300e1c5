/*
 * Callback given one content control and any number of detail controls, including none.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void OnViewChanged(
        IBaseUC contentUC,
        params IBaseUC[] details);
}
