using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Forms;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Base of the client's modal dialogs: a BaseTMForm (whose layout is kept under its TmForms name) laid out as
    /// the dialogs of Common.UI.Forms.
    /// </summary>
    public class BaseModalForm : BaseTMForm
    {
        public BaseModalForm()
        {
            ModalDialog.SetUp(this);
        }

        public BaseModalForm(TmForms tmForm) : base(tmForm)
        {
            ModalDialog.SetUp(this);
        }
    }

    /// <summary>
    /// A modal dialog closed by an OK button; its controls go into panelControlContent, its buttons into panelControlButtons.
    /// </summary>
    public class BaseOKForm : BaseModalForm
    {
        protected PanelControl panelControlContent = ModalDialog.NewContentPanel();
        protected PanelControl panelControlButtons = ModalDialog.NewButtonPanel();
        protected SimpleButton simpleButtonOK;

        public BaseOKForm()
        {
            AddOK();
        }

        public BaseOKForm(TmForms tmForm) : base(tmForm)
        {
            AddOK();
        }

        private void AddOK() => simpleButtonOK = ModalDialog.AddOK(this, clientPanel, panelControlContent, panelControlButtons, ButtonOKClick);

        public override PanelControl ContentPanel => panelControlContent;

        /// <summary>
        /// Raised by OK before the dialog closes; a handler that sets a message keeps the dialog open and the message is shown.
        /// </summary>
        public event System.EventHandler<App.MessageEventArgs> OkButtonPressed;

        /// <summary>
        /// Closes the dialog with DialogResult.OK unless an OkButtonPressed handler set a message.
        /// </summary>
        protected virtual void ButtonOKClick()
        {
            var e = new App.MessageEventArgs();
            OkButtonPressed?.Invoke(this, e);
            if (!string.IsNullOrEmpty(e.Message))
            {
                FormDialog.ShowErrorDialog(this, e.Message);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        public void SetOkButtonCaption(string caption) => simpleButtonOK.Text = caption;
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

        public BaseOKCancelForm(TmForms tmForm) : base(tmForm)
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

        protected void SetCancelButtonCaption(string caption) => simpleButtonCancel.Text = caption;
    }
}
