/*
 * Shows the configuration tree of an I/O format under a panel with a button that leads back to the
 * format. The host sets IoFormat and fills the tree through Configure, and the button raises
 * OnIoFormat with whatever IoFormat holds at the moment it is pressed. Configure and SetActiveRow
 * pass straight through to the tree.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Controllers;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The configurations of one I/O format with their elements, and the button that goes back to
    /// the format.
    /// </summary>
    public class IoFormatConfigUC : BaseUC
    {
        public IoFormatConfigUC(GuiView viewMode, DragDropMode dragDropMode)
        {
            IoFormatConfigTreeView = new BaseTreeViewUC(viewMode, dragDropMode) { Dock = DockStyle.Fill };
            var buttons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            var gotoFormat = new SimpleButton { Text = Resources.GetString("IoFormat"), Dock = DockStyle.Left, Width = 160 };
            // IoFormat is read when the button is pressed, not when it is created, so it follows
            // later assignments and is null if never set.
            gotoFormat.Click += (sender, e) => OnIoFormat?.Invoke(IoFormat);
            buttons.Controls.Add(gotoFormat);
            Controls.Add(IoFormatConfigTreeView);
            // The panel is added after the tree, so it is docked first at the top and the tree
            // fills the space below it.
            Controls.Add(buttons);
        }

        public BaseTreeViewUC IoFormatConfigTreeView { get; }

        /// <summary>
        /// The format whose configurations are shown.
        /// </summary>
        public IoFormat IoFormat { get; set; }

        internal event OnSelectObject OnIoFormat;

        public void Configure(object data, List<GridField> displayFields, List<DetailType> details)
        {
            // The tree view is also passed to its own controller as the control to configure.
            IoFormatConfigTreeView.GridController.Configure(IoFormatConfigTreeView, data, displayFields, details);
        }

        public void SetActiveRow(IFentavexBase activeObject)
        {
            IoFormatConfigTreeView.SetActiveRow(activeObject);
        }
    }
}
