using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Fentavex.TypicalManager.Common.UI.Forms
{
    /// <summary>
    /// Base of modal dialogs: a fixed border without minimise or maximise, no taskbar button, and
    /// a client panel that the dialog's controls go into.
    /// </summary>
    public class BaseModalForm : RibbonForm
    {
        protected RibbonControl ribbon = new RibbonControl { Visible = false };
        protected RibbonStatusBar ribbonStatusBar = new RibbonStatusBar { Visible = false };
        protected PanelControl clientPanel = new PanelControl { Dock = DockStyle.Fill };
        protected DXErrorProvider dxErrorProviderBase = new DXErrorProvider();

        public BaseModalForm()
        {
            ModalDialog.SetUp(this);
            Controls.Add(clientPanel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dxErrorProviderBase.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A modal dialog closed by an OK button; its controls go into panelControlContent and its
    /// buttons sit right-aligned in panelControlButtons. ButtonOKClick decides what OK does.
    /// </summary>
    public class BaseOKForm : BaseModalForm
    {
        protected PanelControl panelControlContent = ModalDialog.NewContentPanel();
        protected PanelControl panelControlButtons = ModalDialog.NewButtonPanel();
        protected SimpleButton simpleButtonOK;

        public BaseOKForm()
        {
            simpleButtonOK = ModalDialog.AddOK(this, clientPanel, panelControlContent, panelControlButtons, ButtonOKClick);
        }

        /// <summary>
        /// Closes the dialog with DialogResult.OK.
        /// </summary>
        protected virtual void ButtonOKClick()
        {
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// A modal dialog with OK and Cancel buttons; Escape presses Cancel.
    /// </summary>
    public class BaseOKCancelForm : BaseOKForm
    {
        protected SimpleButton simpleButtonCancel;

        public BaseOKCancelForm()
        {
            simpleButtonCancel = ModalDialog.AddCancel(this, panelControlButtons, ButtonCancelClick);
        }

        /// <summary>
        /// Closes the dialog with DialogResult.Cancel.
        /// </summary>
        protected virtual void ButtonCancelClick()
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
