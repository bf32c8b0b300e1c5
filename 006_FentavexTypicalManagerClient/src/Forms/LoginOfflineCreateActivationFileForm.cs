/*
 * Collects a license key for offline activation and lets the user request an activation file or
 * leave the step forward or back. The ribbon bar items and the plain buttons both call the same
 * private methods. Create File raises OnCreateFile with the typed key and leaves the form open.
 * Next and Previous set DialogResult to OK or No and close the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Forms
{
    public sealed class LoginOfflineCreateActivationFileForm : BaseModalForm, ILoginOfflineCreateActivationFileForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        protected internal DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCreateFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNext;
        private DevExpress.XtraBars.PopupMenu popupMenuNext;
        private LayoutControl layoutControlButtons;
        private LayoutControlGroup layoutControlGroupButtonBar;
        private PanelControl panelControlContent;
        protected SimpleButton simpleButtonPrevious;
        protected SimpleButton simpleButtonCreateFile;
        private LayoutControlItem layoutControlItemCreateFile;
        private LayoutControlItem layoutControlItemNext;
        private System.Windows.Forms.Label LabelStepExplanation;
        private Label LabelWarning;
        private Label LabelLicenseKey;
        private TextBox textBoxLicenseKey;
        protected SimpleButton simpleButtonNext;
        private LayoutControlItem layoutControlItem1;
        public LoginOfflineCreateActivationFileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised only by CreateFile; with no subscriber a click does nothing visible and the form
        /// stays open.
        /// </summary>
        public event CreateLicenseFileHandler OnCreateFile;

        /// <summary>
        /// Lets outside code advance the step exactly as the Next button does, closing the form
        /// with OK.
        /// </summary>
        void ILoginOfflineCreateActivationFileForm.Next()
        {
            Next();
        }

        private void barButtonItemCreateFile_ItemClick(object sender, EventArgs e)
        {
            CreateFile();
        }

        private void simpleButtonCreateFile_Click(object sender, EventArgs e)
        {
            CreateFile();
        }
        private void barButtonItemNext_ItemClick(object sender, EventArgs e)
        {
            Next();
        }

        private void simpleButtonNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void simpleButtonPrevious_Click(object sender, EventArgs e)
        {
            Previous();
        }

        private void CreateFile()
        {
            // The text is passed as typed with no check here, so an empty box raises the event
            // with an empty key.
            OnCreateFile?.Invoke(this, new CreateLicenseFileEventArgs(textBoxLicenseKey.Text));
        }
        private void Next()
        {

            // DialogResult is set before Close so a ShowDialog caller gets OK here, No from
            // Previous, and Cancel if the window's close box is used.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Previous()
        {
            DialogResult = DialogResult.No;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns popupMenuNext, which InitializeComponent creates with it, so
            // disposing the container releases the menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The item named layoutControlItemCreateFile hosts the Previous button on the left, and
        /// layoutControlItemNext hosts Create File in the middle.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCreateFile = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupButtonBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCreateFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNext = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuNext = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemCreateFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNext = new DevExpress.XtraBars.BarButtonItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.textBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.LabelLicenseKey = new System.Windows.Forms.Label();
            this.LabelWarning = new System.Windows.Forms.Label();
            this.LabelStepExplanation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupButtonBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemCreateFile,
            this.barButtonItemNext});
            this.ribbon.MaxItemId = 2;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(560, 49);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.panelControlContent);
            this.clientPanel.Controls.Add(this.panelControlButtons);
            this.clientPanel.Size = new System.Drawing.Size(560, 218);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 267);
            this.ribbonStatusBar.Size = new System.Drawing.Size(560, 31);
            this.ribbonStatusBar.Visible = false;
            // 
            // TMToolTipController
            // 
            this.TMToolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.AutoSize = true;
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this.layoutControlButtons);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 190);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(560, 28);
            this.panelControlButtons.TabIndex = 17;
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Controls.Add(this.simpleButtonNext);
            this.layoutControlButtons.Controls.Add(this.simpleButtonPrevious);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCreateFile);
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, 0);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Root = this.layoutControlGroupButtonBar;
            this.layoutControlButtons.Size = new System.Drawing.Size(560, 28);
            this.layoutControlButtons.TabIndex = 1;
            this.layoutControlButtons.Text = "layoutControlButtons";
            // 
            // simpleButtonNext
            // 
            this.simpleButtonNext.AutoWidthInLayoutControl = true;
            this.simpleButtonNext.Location = new System.Drawing.Point(203, 3);
            this.simpleButtonNext.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonNext.Name = "simpleButtonNext";
            this.simpleButtonNext.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonNext.StyleController = this.layoutControlButtons;
            this.simpleButtonNext.TabIndex = 1;
            this.simpleButtonNext.Text = "Next";
            this.simpleButtonNext.Click += new System.EventHandler(this.simpleButtonNext_Click);
            // 
            // simpleButtonPrevious
            // 
            this.simpleButtonPrevious.AutoWidthInLayoutControl = true;
            this.simpleButtonPrevious.Location = new System.Drawing.Point(7, 3);
            this.simpleButtonPrevious.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonPrevious.Name = "simpleButtonPrevious";
            this.simpleButtonPrevious.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonPrevious.StyleController = this.layoutControlButtons;
            this.simpleButtonPrevious.TabIndex = 3;
            this.simpleButtonPrevious.Text = "Previous";
            this.simpleButtonPrevious.Click += new System.EventHandler(this.simpleButtonPrevious_Click);
            // 
            // simpleButtonCreateFile
            // 
            this.simpleButtonCreateFile.AutoWidthInLayoutControl = true;
            this.simpleButtonCreateFile.Location = new System.Drawing.Point(105, 3);
            this.simpleButtonCreateFile.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonCreateFile.Name = "simpleButtonCreateFile";
            this.simpleButtonCreateFile.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonCreateFile.StyleController = this.layoutControlButtons;
            this.simpleButtonCreateFile.TabIndex = 2;
            this.simpleButtonCreateFile.Text = "Create File";
            this.simpleButtonCreateFile.Click += new System.EventHandler(this.simpleButtonCreateFile_Click);
            // 
            // layoutControlGroupButtonBar
            // 
            this.layoutControlGroupButtonBar.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupButtonBar.GroupBordersVisible = false;
            this.layoutControlGroupButtonBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemCreateFile,
            this.layoutControlItem1,
            this.layoutControlItemNext});
            this.layoutControlGroupButtonBar.Name = "Root";
            this.layoutControlGroupButtonBar.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 10, 1, 1);
            this.layoutControlGroupButtonBar.Size = new System.Drawing.Size(560, 28);
            this.layoutControlGroupButtonBar.TextVisible = false;
            // 
            // layoutControlItemCreateFile
            // 
            this.layoutControlItemCreateFile.Control = this.simpleButtonPrevious;
            this.layoutControlItemCreateFile.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemCreateFile.ImageOptions.Alignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItemCreateFile.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemCreateFile.Name = "layoutControlItemCreateFile";
            this.layoutControlItemCreateFile.ShowInCustomizationForm = false;
            this.layoutControlItemCreateFile.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemCreateFile.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCreateFile.TextVisible = false;
            this.layoutControlItemCreateFile.TrimClientAreaToControl = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonNext;
            this.layoutControlItem1.Location = new System.Drawing.Point(196, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(349, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemNext
            // 
            this.layoutControlItemNext.Control = this.simpleButtonCreateFile;
            this.layoutControlItemNext.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemNext.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemNext.Name = "layoutControlItemNext";
            this.layoutControlItemNext.ShowInCustomizationForm = false;
            this.layoutControlItemNext.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemNext.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNext.TextVisible = false;
            this.layoutControlItemNext.TrimClientAreaToControl = false;
            // 
            // popupMenuNext
            // 
            this.popupMenuNext.ItemLinks.Add(this.barButtonItemCreateFile);
            this.popupMenuNext.ItemLinks.Add(this.barButtonItemNext);
            this.popupMenuNext.Name = "popupMenuNext";
            this.popupMenuNext.Ribbon = this.ribbon;
            // 
            // barButtonItemCreateFile
            // 
            this.barButtonItemCreateFile.Caption = "Create file";
            this.barButtonItemCreateFile.Id = 0;
            this.barButtonItemCreateFile.Name = "barButtonItemCreateFile";
            this.barButtonItemCreateFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCreateFile_ItemClick);
            // 
            // barButtonItemNext
            // 
            this.barButtonItemNext.Caption = "Next";
            this.barButtonItemNext.Id = 1;
            this.barButtonItemNext.Name = "barButtonItemNext";
            this.barButtonItemNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNext_ItemClick);
            // 
            // panelControlContent
            // 
            this.panelControlContent.AutoSize = true;
            this.panelControlContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControlContent.Controls.Add(this.textBoxLicenseKey);
            this.panelControlContent.Controls.Add(this.LabelLicenseKey);
            this.panelControlContent.Controls.Add(this.LabelWarning);
            this.panelControlContent.Controls.Add(this.LabelStepExplanation);
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(560, 190);
            this.panelControlContent.TabIndex = 18;
            // 
            // textBoxLicenseKey
            // 
            this.textBoxLicenseKey.Location = new System.Drawing.Point(97, 96);
            this.textBoxLicenseKey.Name = "textBoxLicenseKey";
            this.textBoxLicenseKey.Size = new System.Drawing.Size(232, 21);
            this.textBoxLicenseKey.TabIndex = 4;
            // 
            // LabelLicenseKey
            // 
            this.LabelLicenseKey.AutoSize = true;
            this.LabelLicenseKey.Location = new System.Drawing.Point(12, 99);
            this.LabelLicenseKey.Name = "LabelLicenseKey";
            this.LabelLicenseKey.Size = new System.Drawing.Size(62, 13);
            this.LabelLicenseKey.TabIndex = 3;
            this.LabelLicenseKey.Text = "License key";
            // 
            // LabelWarning
            // 
            this.LabelWarning.AutoSize = true;
            this.LabelWarning.Location = new System.Drawing.Point(12, 47);
            this.LabelWarning.Name = "LabelWarning";
            this.LabelWarning.Size = new System.Drawing.Size(329, 26);
            this.LabelWarning.TabIndex = 2;
            this.LabelWarning.Text = "Warning: Floating licenses are not supported for offline activation. \r\nPlease fee" +
    "l free to contact our support to help.";
            // 
            // LabelStepExplanation
            // 
            this.LabelStepExplanation.AutoSize = true;
            this.LabelStepExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelStepExplanation.Location = new System.Drawing.Point(12, 17);
            this.LabelStepExplanation.Name = "LabelStepExplanation";
            this.LabelStepExplanation.Size = new System.Drawing.Size(239, 17);
            this.LabelStepExplanation.TabIndex = 1;
            this.LabelStepExplanation.Text = "Step 1/3: Create offline activation file";
            // 
            // LoginOfflineCreateActivationFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Caption = "Offline activation";
            this.ClientSize = new System.Drawing.Size(560, 298);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(562, 230);
            this.Name = "LoginOfflineCreateActivationFileForm";
            this.Text = "Offline activation";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupButtonBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
