/*
 * Base ribbon window for Control Center forms, built in code: it creates the ribbon, the status
 * bar, a filled client panel and an error provider, and exposes them to subclasses and callers.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    /// <summary>
    /// The Control Center's ribbon window: a ribbon on top, a status bar below and a client panel between them.
    /// </summary>
    public class BaseTMForm : RibbonForm
    {
        protected RibbonControl ribbon;
        protected RibbonStatusBar ribbonStatusBar;
        protected PanelControl clientPanel;
        protected DXErrorProvider dxErrorProviderBase;

        public BaseTMForm()
        {
            ribbon = new RibbonControl();
            ribbonStatusBar = new RibbonStatusBar();
            clientPanel = new PanelControl { Dock = DockStyle.Fill };
            dxErrorProviderBase = new DXErrorProvider();
            // Assigning RibbonForm's Ribbon and StatusBar attaches these controls to the form's
            // ribbon frame.
            Ribbon = ribbon;
            StatusBar = ribbonStatusBar;
            // The panel is added first and the ribbon last. WinForms docks controls in reverse
            // order of addition, so the filled panel is laid out last and takes the space the
            // ribbon and status bar leave.
            Controls.Add(clientPanel);
            Controls.Add(ribbonStatusBar);
            Controls.Add(ribbon);
        }

        public RibbonControl RibbonControl => ribbon;

        public RibbonStatusBar RibbonStatusBar => ribbonStatusBar;

        public PanelControl ClientPanel => clientPanel;

        public DXErrorProvider DXErrorProviderBase => dxErrorProviderBase;

        /// <summary>
        /// The one shared dialog controller instance, not a per-form dialog.
        /// </summary>
        protected IControlCenterDialogController Dialog => ControlCenterDialogController.Instance;
    }
}
