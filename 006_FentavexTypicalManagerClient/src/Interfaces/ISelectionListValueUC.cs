/*
 * Declares a selection list value grid user control that can reload itself.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ISelectionListValueUC : IContextMenuUC, IGridViewUC, ICopyPasteUC, IBaseGridUC
    {
        void Reload();
    }
}
