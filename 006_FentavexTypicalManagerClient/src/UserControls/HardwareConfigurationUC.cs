namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The panels of the project with their I/O stations and units, and the buttons that import or
    /// export the hardware configuration and open the configuration of the focused unit's product.
    /// </summary>
    public class HardwareConfigurationUC : BaseTreeViewUC
    {
        private readonly SimpleButton fConfigureButton;

        public HardwareConfigurationUC()
            : base(GuiView.Project, DragDropMode.CopyFromDetail, Position.Top)
        {
            var buttons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            var importExport = new SimpleButton { Text = Resources.GetString("ImportExport"), Dock = DockStyle.Left, Width = 160 };
            fConfigureButton = new SimpleButton { Text = Resources.GetString("Configure"), Dock = DockStyle.Left, Width = 160, Enabled = false };
            importExport.Click += (sender, e) => OnImportExport?.Invoke(this, EventArgs.Empty);
            fConfigureButton.Click += (sender, e) =>
            {
                if (GetFocusedRecord() is IIoModuleLibrary { HardwareProduct: { } hardwareProduct })
                    ConfigureButtonClicked?.Invoke(this, new ItemEventArgs<IHardwareProduct>(hardwareProduct));
            };
            buttons.Controls.Add(fConfigureButton);
            buttons.Controls.Add(importExport);
            Controls.Add(buttons);
        }

        public event EventHandler OnImportExport;

        public event EventHandler<ItemEventArgs<IHardwareProduct>> ConfigureButtonClicked;

        /// <summary>
        /// The configure button is enabled only while a station or unit with a product is focused.
        /// </summary>
        public void ResetConfigurationButton()
        {
            fConfigureButton.Enabled = GetFocusedRecord() is IIoModuleLibrary { HardwareProduct: { } };
        }
    }
}
