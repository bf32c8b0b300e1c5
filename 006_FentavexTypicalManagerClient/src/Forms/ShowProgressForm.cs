/*
 * A modal progress window that shows a message and a ping-pong marquee bar, and closes itself once
 * a caller-supplied ManualResetEvent is signaled. On Load it starts a BackgroundWorker whose
 * DoWork blocks on that event. When the wait returns, RunWorkerCompleted closes the form. Another
 * thread must signal the event, or the form stays open unless Exit is called.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils.Drawing;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class ShowProgressForm : BaseModalForm
    {
        /// <summary>
        /// Supplied by the caller. This form only waits on it and never sets or disposes it.
        /// </summary>
        readonly ManualResetEvent mre;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControlProgressInfo;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl;
        private System.ComponentModel.BackgroundWorker backgroundWorkerProcessor;

        public ShowProgressForm(ManualResetEvent v, string displayText) : base(TmForms.None_DontSave)
        {
            InitializeComponent();
            this.mre = v;
            SetDisplayText(displayText);
            SetProgressBarSettings();
            this.SetSkin();
        }

        public void Start()
        {
            backgroundWorkerProcessor.RunWorkerAsync();
        }
        
        public void Exit()
        {
            this.Close();
        }

        private void SetSkin()
        {
            LookAndFeel.UseDefaultLookAndFeel = true;
        }

        private void SetDisplayText(string displayText)
        {
            labelControlProgressInfo.Text = displayText.IsSet() ? displayText : "Data is processing ......, one moment please." ;
            marqueeProgressBarControl.EditValue = "Processing ....";
        }

        private void SetProgressBarSettings()
        {
            marqueeProgressBarControl.Properties.ShowTitle = true;
            marqueeProgressBarControl.Properties.ProgressAnimationMode = ProgressAnimationMode.PingPong;
            marqueeProgressBarControl.Properties.MarqueeAnimationSpeed = 100;
        }
  
        private void backgroundWorkerProcessor_DoWork(object sender, DoWorkEventArgs e)
        {
            // WaitOne on a closed handle would throw. Returning early still lets the worker
            // complete, so the form closes at once.
            if (mre.SafeWaitHandle.IsClosed)
                return;
            mre.WaitOne();
        }

        private void backgroundWorkerProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised after DoWork returns, so the form closes only when the event is signaled or
            // its handle was already closed.
            this.Close();
        }

        void ShowProgressForm_Load(object sender, EventArgs e)
        {
            // Starting the wait from Load ties it to the form being shown. An event that is
            // already signaled closes the form almost immediately.
            Start();
            labelControlProgressInfo.Invalidate();
            marqueeProgressBarControl.Invalidate();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControlProgressInfo = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.backgroundWorkerProcessor = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.marqueeProgressBarControl);
            this.clientPanel.Controls.Add(this.labelControlProgressInfo);
            this.clientPanel.Size = new System.Drawing.Size(442, 145);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 197);
            this.ribbonStatusBar.Size = new System.Drawing.Size(442, 23);
            // 
            // labelControlProgressInfo
            // 
            this.labelControlProgressInfo.Location = new System.Drawing.Point(47, 30);
            this.labelControlProgressInfo.Name = "labelControlProgressInfo";
            this.labelControlProgressInfo.Size = new System.Drawing.Size(171, 13);
            this.labelControlProgressInfo.TabIndex = 1;
            this.labelControlProgressInfo.Text = "Data is processing ..... please wait.";
            // 
            // marqueeProgressBarControl
            // 
            this.marqueeProgressBarControl.EditValue = "Processing data...";
            this.marqueeProgressBarControl.Location = new System.Drawing.Point(47, 71);
            this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";
            this.marqueeProgressBarControl.Size = new System.Drawing.Size(349, 23);
            this.marqueeProgressBarControl.TabIndex = 2;
            // 
            // backgroundWorkerProcessor
            // 
            this.backgroundWorkerProcessor.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerProcessor_DoWork);
            this.backgroundWorkerProcessor.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerProcessor_RunWorkerCompleted);
            // 
            // ShowProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(442, 220);
            this.ControlBox = false;
            this.Name = "ShowProgressForm";
            this.Text = "Retrieving data";
            this.Load += new System.EventHandler(this.ShowProgressForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
