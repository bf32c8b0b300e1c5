using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// The client's wait form, shown by DialogProgressController; the WaitFormCommand commands drive its cancel button.
    /// </summary>
    public class TMWaitForm : WaitForm
    {
        private ProgressPanel progressPanel;
        private SimpleButton cancelButton;
        private bool fConfirmCancel;
        private EventHandler fCancelHandler;

        public TMWaitForm()
        {
            InitializeComponent();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel.Description = description;
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            switch ((WaitFormCommand)cmd)
            {
                case WaitFormCommand.CancelButtonIsVisible:
                    cancelButton.Visible = (bool)arg;
                    break;
                case WaitFormCommand.CancelButtonConfirm:
                    fConfirmCancel = (bool)arg;
                    break;
                case WaitFormCommand.CancelButtonPressedDelegate:
                    fCancelHandler = arg as EventHandler;
                    break;
            }
        }

        /// <summary>
        /// Waiting is reported while the confirmation is open; then Canceled, or Processing when the user goes on.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            fCancelHandler?.Invoke(sender, new CancelStatusEventArgs(CancelStatus.Waiting));
            bool canceled = !fConfirmCancel ||
                ServiceLocator.Resolve<IFormDialogController>().ShowQuestionDialog(TextResources.GetMessage("Question_CancelAction")) == DialogResult.Yes;
            fCancelHandler?.Invoke(sender, new CancelStatusEventArgs(canceled ? CancelStatus.Canceled : CancelStatus.Processing));
        }

        private void InitializeComponent()
        {
            this.progressPanel = new ProgressPanel();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // progressPanel
            // 
            this.progressPanel.AutoHeight = true;
            this.progressPanel.Dock = DockStyle.Fill;
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new Size(249, 54);
            // 
            // cancelButton
            // 
            this.cancelButton.Dock = DockStyle.Bottom;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = TextResources.GetMessage("Button_Cancel");
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // TMWaitForm
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(249, 82);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.cancelButton);
            this.Name = "TMWaitForm";
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
    }
}
