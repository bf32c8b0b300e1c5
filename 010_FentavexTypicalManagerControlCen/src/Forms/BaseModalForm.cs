/*
 * Base for modal dialogs that hides the ribbon status bar and quick-access toolbar and keeps the
 * window out of the taskbar, on top of resource-driven layout and a fixed, non-resizable border.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public class BaseModalForm : BaseTMForm
    {
        private IContainer components;

        public BaseModalForm()
        {
            //
            // For the Windows Forms designer
            //
            InitializeComponent();
            // These run after InitializeComponent, since the ribbon and status bar must already be
            // set up from resources before they are hidden or restyled.
            RibbonStatusBar.Visible = false;
            RibbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            ribbon.SetDefaultRibbonStyle();
            ShowInTaskbar = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BaseModalForm));
            ((ISupportInitialize)RibbonControl).BeginInit();
            ((ISupportInitialize)ClientPanel).BeginInit();
            ((ISupportInitialize)DXErrorProviderBase).BeginInit();
            SuspendLayout();
            //
            // ribbon
            //
            RibbonControl.ExpandCollapseItem.Id = 0;
            RibbonControl.ExpandCollapseItem.Name = "";
            resources.ApplyResources(RibbonControl, "ribbon");
            //
            // clientPanel
            //
            ClientPanel.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("clientPanel.Appearance.BackColor");
            ClientPanel.Appearance.BackColor2 = (System.Drawing.Color)resources.GetObject("clientPanel.Appearance.BackColor2");
            ClientPanel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("clientPanel.Appearance.GradientMode");
            ClientPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ClientPanel, "clientPanel");
            ClientPanel.LookAndFeel.SkinName = "Black";
            //
            // ribbonStatusBar
            //
            resources.ApplyResources(RibbonStatusBar, "ribbonStatusBar");
            //
            // BaseModalForm
            //
            resources.ApplyResources(this, "$this");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BaseModalForm";
            ((ISupportInitialize)RibbonControl).EndInit();
            ((ISupportInitialize)ClientPanel).EndInit();
            ((ISupportInitialize)DXErrorProviderBase).EndInit();
            ResumeLayout(false);
        }
    }
}
