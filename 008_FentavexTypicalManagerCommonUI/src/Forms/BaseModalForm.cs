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
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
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
        protected PanelControl panelControlContent = new PanelControl { Dock = DockStyle.Fill, Name = "panelControlContent" };
        protected PanelControl panelControlButtons = new PanelControl { Dock = DockStyle.Bottom, Height = 41, Name = "panelControlButtons" };
        protected SimpleButton simpleButtonOK = new SimpleButton { Text = "&OK", Name = "simpleButtonOK", Dock = DockStyle.Right };

        public BaseOKForm()
        {
            simpleButtonOK.Click += (sender, e) => ButtonOKClick();
            panelControlButtons.Controls.Add(simpleButtonOK);
            clientPanel.Controls.Add(panelControlContent);
            clientPanel.Controls.Add(panelControlButtons);
            AcceptButton = simpleButtonOK;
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
        protected SimpleButton simpleButtonCancel = new SimpleButton { Text = "&Cancel", Name = "simpleButtonCancel", Dock = DockStyle.Right };

        public BaseOKCancelForm()
        {
            simpleButtonCancel.Click += (sender, e) => ButtonCancelClick();
            panelControlButtons.Controls.Add(simpleButtonCancel);
            CancelButton = simpleButtonCancel;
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
