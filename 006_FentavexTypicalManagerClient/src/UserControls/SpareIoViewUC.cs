/*
 * Places a strip with two buttons above the spare I/O grid. Each button raises its own
 * parameterless event with this control as sender, and the assignment itself is left to whoever
 * subscribes.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The spare I/O of the project, with buttons that assign it to all panels or to the selected ones.
    /// </summary>
    public class SpareIoViewUC : BaseGridUC
    {
        public SpareIoViewUC(GuiView viewMode, DragDropMode dragDropMode, Position position)
            : base(viewMode, dragDropMode, position)
        {
            // Both buttons dock left, and the one added later is laid out first, so the assign-all
            // button ends up to the left of the assign-selection button.
            var buttons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            var assignSelection = new SimpleButton { Text = Resources.GetString("DivideSelectedIo"), Dock = DockStyle.Left, Width = 160 };
            var assignAll = new SimpleButton { Text = Resources.GetString("DivideAllIo"), Dock = DockStyle.Left, Width = 160 };
            // The events are read when clicked, so handlers attached after construction are
            // reached; with none attached a click does nothing.
            assignSelection.Click += (sender, e) => OnAssignSpareIoToSelection?.Invoke(this, EventArgs.Empty);
            assignAll.Click += (sender, e) => OnAssignSpareIoToAll?.Invoke(this, EventArgs.Empty);
            buttons.Controls.Add(assignSelection);
            buttons.Controls.Add(assignAll);
            Controls.Add(buttons);
        }

        public event EventHandler OnAssignSpareIoToAll;

        public event EventHandler OnAssignSpareIoToSelection;
    }
}
