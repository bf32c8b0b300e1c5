namespace Fentavex.TypicalManager.Client.Forms {
    partial class LoginOfflineImportLicenseFileForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        protected internal DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCreateFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNext;
        private DevExpress.XtraBars.PopupMenu popupMenuNext;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupButtonBar;
        private DevExpress.XtraEditors.PanelControl panelControlContent;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonPrevious;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNext;
        private System.Windows.Forms.Label LabelStepExplanation;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLicenseFilePath;
        private DevExpress.XtraEditors.LabelControl labelSelectLicenseFile;
        private DevExpress.XtraEditors.LabelControl labelLicenseStatus;
        private DevExpress.XtraEditors.LabelControl labelLicenseStatusResult;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonNext;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginOfflineImportLicenseFileForm));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupButtonBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNext = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuNext = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemCreateFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNext = new DevExpress.XtraBars.BarButtonItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.labelLicenseStatusResult = new DevExpress.XtraEditors.LabelControl();
            this.labelLicenseStatus = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditLicenseFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelSelectLicenseFile = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLicenseFilePath.Properties)).BeginInit();

            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemCreateFile,
            this.barButtonItemNext});
            this.ribbon.MaxItemId = 2;
            this.ribbon.Size = new System.Drawing.Size(560, 58);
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
            this.clientPanel.Size = new System.Drawing.Size(560, 216);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 274);
            this.ribbonStatusBar.Size = new System.Drawing.Size(560, 24);
            this.ribbonStatusBar.Visible = false;
            this.TMToolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.AutoSize = true;
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this.layoutControlButtons);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 188);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(560, 28);
            this.panelControlButtons.TabIndex = 17;
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Controls.Add(this.simpleButtonNext);
            this.layoutControlButtons.Controls.Add(this.simpleButtonPrevious);
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, 0);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(608, 0, 650, 400);
            this.layoutControlButtons.Root = this.layoutControlGroupButtonBar;
            this.layoutControlButtons.Size = new System.Drawing.Size(560, 28);
            this.layoutControlButtons.TabIndex = 1;
            this.layoutControlButtons.Text = "layoutControlButtons";
            // 
            // simpleButtonNext
            // 
            this.simpleButtonNext.AutoWidthInLayoutControl = true;
            this.simpleButtonNext.Location = new System.Drawing.Point(105, 3);
            this.simpleButtonNext.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonNext.Name = "simpleButtonNext";
            this.simpleButtonNext.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonNext.StyleController = this.layoutControlButtons;
            this.simpleButtonNext.TabIndex = 4;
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
            this.simpleButtonPrevious.TabIndex = 2;
            this.simpleButtonPrevious.Text = "Previous";
            this.simpleButtonPrevious.Click += new System.EventHandler(this.simpleButtonPrevious_Click);
            // 
            // layoutControlGroupButtonBar
            // 
            this.layoutControlGroupButtonBar.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupButtonBar.GroupBordersVisible = false;
            this.layoutControlGroupButtonBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemNext});

            this.layoutControlGroupButtonBar.Name = "Root";
            this.layoutControlGroupButtonBar.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 10, 1, 1);
            this.layoutControlGroupButtonBar.Size = new System.Drawing.Size(560, 28);
            this.layoutControlGroupButtonBar.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonNext;
            this.layoutControlItem1.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(447, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemNext
            // 
            this.layoutControlItemNext.Control = this.simpleButtonPrevious;
            this.layoutControlItemNext.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemNext.Location = new System.Drawing.Point(0, 0);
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
            this.panelControlContent.Controls.Add(this.labelLicenseStatusResult);
            this.panelControlContent.Controls.Add(this.labelLicenseStatus);
            this.panelControlContent.Controls.Add(this.buttonEditLicenseFilePath);
            this.panelControlContent.Controls.Add(this.labelSelectLicenseFile);
            this.panelControlContent.Controls.Add(this.LabelStepExplanation);
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(560, 188);
            this.panelControlContent.TabIndex = 18;
            // 
            // labelLicenseStatusResult
            // 
            this.labelLicenseStatusResult.Location = new System.Drawing.Point(119, 94);
            this.labelLicenseStatusResult.Name = "labelLicenseStatusResult";
            this.labelLicenseStatusResult.Size = new System.Drawing.Size(12, 13);
            this.labelLicenseStatusResult.TabIndex = 11;
            this.labelLicenseStatusResult.Text = "...";
            // 
            // labelLicenseStatus
            // 
            this.labelLicenseStatus.Location = new System.Drawing.Point(15, 94);
            this.labelLicenseStatus.Name = "labelLicenseStatus";
            this.labelLicenseStatus.Size = new System.Drawing.Size(72, 13);
            this.labelLicenseStatus.TabIndex = 10;
            this.labelLicenseStatus.Text = "License status:";
            // 
            // buttonEditLicenseFilePath
            // 
            this.buttonEditLicenseFilePath.Location = new System.Drawing.Point(119, 54);
            this.buttonEditLicenseFilePath.Name = "buttonEditLicenseFilePath";
            this.buttonEditLicenseFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditLicenseFilePath.Size = new System.Drawing.Size(220, 20);
            this.buttonEditLicenseFilePath.TabIndex = 9;
            this.buttonEditLicenseFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditLicenseFilePath_ButtonClick);
            // 
            // labelSelectLicenseFile
            // 
            this.labelSelectLicenseFile.Location = new System.Drawing.Point(15, 57);
            this.labelSelectLicenseFile.Name = "labelSelectLicenseFile";
            this.labelSelectLicenseFile.Size = new System.Drawing.Size(81, 13);
            this.labelSelectLicenseFile.TabIndex = 8;
            this.labelSelectLicenseFile.Text = "Select license file";
            // 
            // LabelStepExplanation
            // 
            this.LabelStepExplanation.AutoSize = true;
            this.LabelStepExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelStepExplanation.Location = new System.Drawing.Point(12, 17);
            this.LabelStepExplanation.Name = "LabelStepExplanation";
            this.LabelStepExplanation.Size = new System.Drawing.Size(178, 17);
            this.LabelStepExplanation.TabIndex = 1;
            this.LabelStepExplanation.Text = "Step 3/3: Import license file";
            // 
            // LoginOfflineImportLicenseFileForm
            // 
            this.Caption = "Offline activation";
            this.ClientSize = new System.Drawing.Size(560, 298);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(562, 230);
            this.Name = "LoginOfflineImportLicenseFileForm";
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLicenseFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
