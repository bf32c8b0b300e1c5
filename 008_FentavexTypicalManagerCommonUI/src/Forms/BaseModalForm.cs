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
    /// A modal dialog closed by an OK button; ButtonOKClick decides what OK does.
    /// </summary>
    public class BaseOKForm : BaseModalForm
    {
        protected FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        protected SimpleButton simpleButtonOK = new SimpleButton { Text = "&OK", Name = "simpleButtonOK" };

        public BaseOKForm()
        {
            simpleButtonOK.Click += (sender, e) => ButtonOKClick();
            buttonPanel.Controls.Add(simpleButtonOK);
            Controls.Add(buttonPanel);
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
        protected SimpleButton simpleButtonCancel = new SimpleButton { Text = "&Cancel", Name = "simpleButtonCancel" };

        public BaseOKCancelForm()
        {
            simpleButtonCancel.Click += (sender, e) => ButtonCancelClick();
            buttonPanel.Controls.Add(simpleButtonCancel);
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
