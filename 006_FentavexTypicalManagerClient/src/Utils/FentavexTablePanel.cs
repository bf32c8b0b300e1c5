using DevExpress.Utils.Layout;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Passes IFentavexTablePanel calls to TablePanel. Every IUserControl given here must be a
    /// Control, otherwise the cast throws InvalidCastException.
    /// </summary>
    public sealed class FentavexTablePanel : TablePanel, IFentavexTablePanel
    {
        void IFentavexTablePanel.AddControl(IUserControl userControl) => Controls.Add((System.Windows.Forms.Control)userControl);

        void IFentavexTablePanel.RemoveControl(IUserControl userControl) => Controls.Remove((System.Windows.Forms.Control)userControl);

        void IFentavexTablePanel.SetCell(IUserControl userControl, int rowIndex, int columnIndex) =>
                SetCell((System.Windows.Forms.Control)userControl, rowIndex, columnIndex);
    }
}
