/*
 * Declares a base dialog form that is initialized with project view dialog options.
 */
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProjectViewDialogForm : IBaseTMForm
    {
        void Initialize( ProjectViewDialogFormOptions  options);
    }
}
