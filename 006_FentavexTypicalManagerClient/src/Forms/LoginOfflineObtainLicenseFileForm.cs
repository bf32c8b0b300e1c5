/*
 * A modal wizard step that shows one explanatory label and a bottom row with Previous and Next
 * buttons. Each button handler sets DialogResult and then closes the form, so the caller reads the
 * chosen direction from the value ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// The wizard step between creating the activation file and importing the licence file: the user takes the
    /// activation file to the licence portal and gets the licence file. Next closes with OK, Previous with No.
    /// </summary>
    public sealed class LoginOfflineObtainLicenseFileForm : BaseModalForm, ILoginOfflineObtainLicenseFileForm
    {
        private PanelControl panelControlContent;
        private PanelControl panelControlButtons;
        private Label LabelStepExplanation;
        private SimpleButton simpleButtonPrevious;
        private SimpleButton simpleButtonNext;

        public LoginOfflineObtainLicenseFileForm()
        {
            InitializeComponent();
        }

        private void simpleButtonNext_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonPrevious_Click(object sender, EventArgs e)
        {
            // No is used instead of Cancel so the caller can tell going back apart from closing
            // the window with its title-bar button, which ends a modal form with Cancel.
            DialogResult = DialogResult.No;
            Close();
        }

        private void InitializeComponent()
        {
            this.panelControlContent = new PanelControl();
            this.panelControlButtons = new PanelControl();
            this.LabelStepExplanation = new Label();
            this.simpleButtonPrevious = new SimpleButton();
            this.simpleButtonNext = new SimpleButton();
            this.clientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.panelControlContent);
            this.clientPanel.Controls.Add(this.panelControlButtons);
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.LabelStepExplanation);
            this.panelControlContent.Dock = DockStyle.Fill;
            this.panelControlContent.Name = "panelControlContent";
            // 
            // LabelStepExplanation
            // 
            this.LabelStepExplanation.AutoSize = true;
            this.LabelStepExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.LabelStepExplanation.Location = new System.Drawing.Point(12, 17);
            this.LabelStepExplanation.Name = "LabelStepExplanation";
            this.LabelStepExplanation.Text = "Step 2/3: Obtain license file";
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this.simpleButtonNext);
            this.panelControlButtons.Controls.Add(this.simpleButtonPrevious);
            this.panelControlButtons.Dock = DockStyle.Bottom;
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(560, 28);
            // 
            // simpleButtonPrevious
            // 
            this.simpleButtonPrevious.Location = new System.Drawing.Point(7, 3);
            this.simpleButtonPrevious.Name = "simpleButtonPrevious";
            this.simpleButtonPrevious.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonPrevious.Text = "Previous";
            this.simpleButtonPrevious.Click += new EventHandler(this.simpleButtonPrevious_Click);
            // 
            // simpleButtonNext
            // 
            this.simpleButtonNext.Location = new System.Drawing.Point(105, 3);
            this.simpleButtonNext.Name = "simpleButtonNext";
            this.simpleButtonNext.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonNext.Text = "Next";
            this.simpleButtonNext.Click += new EventHandler(this.simpleButtonNext_Click);
            // 
            // LoginOfflineObtainLicenseFileForm
            // 
            this.ClientSize = new System.Drawing.Size(560, 230);
            this.Name = "LoginOfflineObtainLicenseFileForm";
            this.Text = "Offline activation";
            this.clientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
