/*
 * A DevExpress wait form that shows a progress caption and description, with an optional Cancel
 * button, controlled through static helpers. ShowWaitForm creates one shared SplashScreenManager
 * for this type on first use and shows the form. It then sends commands that ProcessCommand
 * applies to the form instance. UpdateWaitForm and CloseWaitForm act on that same manager.
 * Pressing Cancel reports Waiting, asks for confirmation, and then reports Canceled or Processing
 * to the registered handler.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.Service;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms
{
    public class TMWaitForm : WaitForm
    {
        /// <summary>
        /// Static and created on the first ShowWaitForm call. Until then, UpdateWaitForm and
        /// CloseWaitForm do nothing.
        /// </summary>
        private static SplashScreenManager fSplashScreenManager;
        /// <summary>
        /// Set only through the CancelButtonPressedDelegate command. While it is null, a click only
        /// shows the confirmation prompt.
        /// </summary>
        private EventHandler CancelButtonClickedEventhandler;

        private IContainer components;
        private ProgressPanel progressPanel1;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton cancelButton;

        public TMWaitForm()
        {
            InitializeComponent();
            progressPanel1.AutoHeight = true;
        }

        #region Overrides

        /// <summary>
        /// The caption and description go to the base form and are copied onto the progress panel,
        /// which is what the user sees.
        /// </summary>
        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.progressPanel1.Caption = caption;
        }
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.progressPanel1.Description = description;
        }
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            // The cast expects a WaitFormCommand value, and an argument of another enum type
            // throws InvalidCastException. CancelButtonIsVisible needs a bool argument.
            // CancelButtonPressedDelegate stores null if its argument is not an EventHandler.
            WaitFormCommand command = (WaitFormCommand)cmd;

            switch (command)
            {
                case WaitFormCommand.CancelButtonIsVisible:
                    this.cancelButton.Visible = (bool)arg;
                    break;
                case WaitFormCommand.CancelButtonPressedDelegate:
                    this.CancelButtonClickedEventhandler = arg as EventHandler;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Handlers

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Waiting is reported before the modal prompt opens, so the handler knows a cancel is
            // pending while the user decides.
            this.CancelButtonClickedEventhandler?.Invoke(sender, new CancelStatusEventArgs(CancelStatusEventArgs.CancelStatus.Waiting));
            using (var messageForm = new MessagesForm("Are you sure you want to cancel the synchronization action?", MessagesForm.ErrorType.Warning, MessagesForm.MessageType.YesNo))
            {
                var messageFormResult = messageForm.ShowDialog();
                // Only an OK result reports Canceled. Any other result, including closing the
                // prompt, reports Processing.
                if (messageFormResult == DialogResult.OK)
                {
                    this.CancelButtonClickedEventhandler?.Invoke(sender, new CancelStatusEventArgs(CancelStatusEventArgs.CancelStatus.Canceled));
                }
                else
                {
                    this.CancelButtonClickedEventhandler?.Invoke(sender, new CancelStatusEventArgs(CancelStatusEventArgs.CancelStatus.Processing));
                }
            }
        }

        #endregion

        #region Methods

        public enum WaitFormCommand
        {
            CancelButtonIsVisible,
            CancelButtonPressedDelegate
        }

        public static void ShowWaitForm(UserControl userControl, SynchronizationAction action)
        {
            ShowWaitForm(userControl, action, false, null);
        }
        public static void ShowWaitForm(UserControl userControl, SynchronizationAction action, bool allowCancel, EventHandler ButtonClickEventHandler)
        {
            // The manager is built once and reused by later calls. The form is shown only when it
            // is not already visible, so repeated calls just refresh it.
            if (fSplashScreenManager == null)
            {
                fSplashScreenManager = new SplashScreenManager(null, typeof(TMWaitForm), true, true);
            }
            if (!fSplashScreenManager.IsSplashFormVisible)
            {
                fSplashScreenManager.ShowWaitForm();
            }

            // The description and the Cancel visibility are sent on every call. The handler is
            // sent only when cancelling is allowed and a handler is given; otherwise the form
            // keeps whatever handler it had before.
            if (fSplashScreenManager.IsSplashFormVisible)
            {
                fSplashScreenManager.SetWaitFormDescription(GetWaitActionDescription(action));
                fSplashScreenManager.SendCommand(TMWaitForm.WaitFormCommand.CancelButtonIsVisible, allowCancel);
                if ((allowCancel) && (ButtonClickEventHandler != null))
                {
                    fSplashScreenManager.SendCommand(TMWaitForm.WaitFormCommand.CancelButtonPressedDelegate, ButtonClickEventHandler);
                }
            }
        }
        public static void UpdateWaitForm(string description)
        {
            fSplashScreenManager?.SetWaitFormDescription(description);
        }
        public static void UpdateWaitForm(SynchronizationAction action)
        {
            UpdateWaitForm(GetWaitActionDescription(action));
        }
        private static string GetWaitActionDescription(SynchronizationAction action)
        {
            // Appends four dots to the text EnumHelper.GetDescription returns for the action.
            return EnumHelper.GetDescription(action) + "....";
        }

        public static void CloseWaitForm()
        {
            // Does nothing if no form was ever shown or the form is already closed.
            if ((fSplashScreenManager != null) && (fSplashScreenManager.IsSplashFormVisible))
            {
                fSplashScreenManager.CloseWaitForm();
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// The progress panel is docked in a one-column table padded 14 pixels at top and bottom.
        /// The Cancel button sits directly on the form and stays hidden until CancelButtonIsVisible
        /// shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressPanel1 = new ProgressPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cancelButton = new SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.AutoHeight = true;
            this.progressPanel1.AutoWidth = true;
            this.progressPanel1.Caption = "Please wait";
            this.progressPanel1.Dock = DockStyle.Fill;
            this.progressPanel1.ImageHorzOffset = 20;
            this.progressPanel1.Location = new Point(0, 14);
            this.progressPanel1.Margin = new Padding(0);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new Size(249, 54);
            this.progressPanel1.TabIndex = 0;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 246F));
            this.tableLayoutPanel1.Controls.Add(this.progressPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(0, 14, 0, 14);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(249, 82);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Appearance.BackColor = Color.Transparent;
            this.cancelButton.Appearance.Options.UseBackColor = true;
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelButton.Location = new Point(169, 55);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // TMWaitForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(249, 82);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(246, 0);
            this.Name = "TMWaitForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Form1";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    public delegate void CancelStatusEventHandler(object sender, EventArgs e);
    /// <summary>
    /// Carries the cancel state sent from the Cancel button: Waiting while the prompt is open, then
    /// Canceled or Processing.
    /// </summary>
    public class CancelStatusEventArgs : EventArgs
    {
        public enum CancelStatus
        {
            Waiting,
            Canceled,
            Processing
        }
        public CancelStatusEventArgs(CancelStatus state)
        {
            this.Status = state;
        }
        public CancelStatus Status { get; }
    }
}
