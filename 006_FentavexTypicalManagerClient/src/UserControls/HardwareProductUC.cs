/*
 * Adds a Configure button above the hardware tree. The button is enabled only while the focused
 * record is a hardware product, and this is checked again on every focus change. Pressing it
 * raises ShowHardwareConfiguration with that product.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The hardware structure tree with a Configure button that asks to show the focused hardware product's configuration;
    /// the button can be pressed only while a hardware product is focused.
    /// </summary>
    public class HardwareProductUC : BaseDBTreeListUC, IHardwareProductUC
    {
        /// <summary>
        /// Disabled until the first focus change or until ResetConfigureButtonCanExecute is called,
        /// since no record is focused when the control is built.
        /// </summary>
        private readonly SimpleButton fConfigureButton = new SimpleButton { Dock = DockStyle.Top, Enabled = false };

        public HardwareProductUC()
        {
            fConfigureButton.Text = Resources.GetString("Caption_Configure");
            fConfigureButton.Click += (sender, e) => ShowFocusedConfiguration();
            Controls.Add(fConfigureButton);
            // The enabled state is worked out again on every focus change, so it always matches
            // the focused record.
            TreeListFocusedNodeChanged += (sender, nodeItem) => ResetConfigureButtonCanExecute();
        }

        public event ItemEventHandler<IHardwareProduct> ShowHardwareConfiguration;

        /// <summary>
        /// Public so that the host can refresh the button after changing the data without changing
        /// focus.
        /// </summary>
        public void ResetConfigureButtonCanExecute()
        {
            fConfigureButton.Enabled = GetFocusedRecord<IHardwareProduct>() != null;
        }

        private void ShowFocusedConfiguration()
        {
            // The focused record is read again at click time, so a record that is no longer a
            // hardware product raises nothing.
            var hardwareProduct = GetFocusedRecord<IHardwareProduct>();
            if (hardwareProduct != null)
            {
                ShowHardwareConfiguration?.Invoke(this, new ItemEventArgs<IHardwareProduct>(hardwareProduct));
            }
        }
    }
}
