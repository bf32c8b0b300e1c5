/*
 * Contract for a base form that exposes a read-only grid user control through BaseGridUC.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Forms
{
    public interface ICollectionValidateForm
        : IFormBase
    {
        IBaseGridUC BaseGridUC {
            get;
        }
    }
}
