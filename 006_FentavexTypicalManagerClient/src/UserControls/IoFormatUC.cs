/*
 * Shows the I/O formats tree under a panel with a button that opens the configuration of the
 * selected formats. Two public events do not store handlers themselves; their add and remove
 * accessors attach the handlers straight to the tree's grid controller. Those handlers are
 * therefore called by the controller, with the controller's sender and arguments. Configure and
 * SetActiveRow pass straight through to the tree.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.Client.Controllers;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Events = Fentavex.TypicalManager.Common.UI.Events;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The I/O formats with their I/O type descriptions, and the button that opens the
    /// configuration of the selected format.
    /// </summary>
    public class IoFormatUC : BaseUC
    {
        public IoFormatUC(GuiView viewMode, DragDropMode dragDropMode)
        {
            IoFormatsTreeView = new BaseTreeViewUC(viewMode, dragDropMode) { Dock = DockStyle.Fill };
            var buttons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            var configure = new SimpleButton { Text = Resources.GetString("ConfigIoFormat"), Dock = DockStyle.Left, Width = 160 };
            // The selection is read when the button is pressed and passed on even when it is
            // empty.
            configure.Click += (sender, e) => OnConfigIoFormat?.Invoke(IoFormatsTreeView.GetSelectedRecords<IFentavexBase>());
            buttons.Controls.Add(configure);
            Controls.Add(IoFormatsTreeView);
            // Added after the tree, the panel is docked first, so the tree fills the space below
            // it.
            Controls.Add(buttons);
        }

        public BaseTreeViewUC IoFormatsTreeView { get; }

        internal event OnSelect OnConfigIoFormat;

        public event Events.OnCustomUnboundColumnData OnCustomUnboundColumnData
        {
            // Subscribing and unsubscribing go to the controller, so a handler stays attached only
            // as long as the controller exists.
            add => IoFormatsTreeView.GridController.DoCustomUnboundColumnData += value;
            remove => IoFormatsTreeView.GridController.DoCustomUnboundColumnData -= value;
        }

        /// <summary>
        /// Raised when the configuration picked for an I/O type changes; returning false keeps the old one.
        /// </summary>
        public event Events.LookupValueXpoChanging OnFormatConfigChanged
        {
            // Handlers are attached to the controller's lookup event directly, so they may be
            // called even when this control is not shown.
            add => IoFormatsTreeView.GridController.OnLookupValueXpoChanging += value;
            remove => IoFormatsTreeView.GridController.OnLookupValueXpoChanging -= value;
        }

        public void Configure(object data, List<GridField> displayFields, List<DetailType> details)
        {
            // The tree view is also passed to its own controller as the control to configure.
            IoFormatsTreeView.GridController.Configure(IoFormatsTreeView, data, displayFields, details);
        }

        public void SetActiveRow(IFentavexBase activeObject)
        {
            IoFormatsTreeView.SetActiveRow(activeObject);
        }
    }
}
