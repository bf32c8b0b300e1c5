/*
 * Declares adding and removing user controls on a table panel and placing a control in a given row
 * and column cell.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface IFentavexTablePanel
    {
        void AddControl(IUserControl userControl);
        void RemoveControl(IUserControl userControl);
        void SetCell(IUserControl userControl, int rowIndex, int columnIndex);
    }
}
