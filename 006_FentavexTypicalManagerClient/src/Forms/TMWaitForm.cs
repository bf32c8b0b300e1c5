using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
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
        private bool fAsking;
        private bool fCloseAsked;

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
        /// Mono leaves undone a close of a form whose question is open, so the work's end would wait on the answer: a
        /// close while asking closes the question, and the wait form once the question has gone.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            if (m.Msg == WM_CLOSE && fAsking)
            {
                fCloseAsked = true;
                foreach (var form in OwnedForms)
                {
                    form.DialogResult = DialogResult.No;
                }
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// With confirmation the question comes first: Yes reports Canceled once, No reports nothing, as several handlers
        /// cancel on any call. Without confirmation Canceled is reported at once.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The wait form runs on a thread of its own, so the question is a plain MessageBox asked on that thread and
            // owned by the wait form, which stays open behind it; the program's message form closes the wait form and
            // belongs to the main form's thread.
            fAsking = fConfirmCancel;
            bool canceled = !fConfirmCancel || MessageBox.Show(this, TextResources.GetMessage("Question_CancelAction"), string.Empty,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            fAsking = false;
            if (fCloseAsked)
            {
                // The work ended while the question was open: nothing is left to cancel.
                Close();
            }
            else if (canceled)
            {
                fCancelHandler?.Invoke(sender, new CancelStatusEventArgs(CancelStatus.Canceled));
            }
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
