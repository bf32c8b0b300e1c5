namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class CompanyStandardReportSettingsUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupControlReport = new DevExpress.XtraEditors.GroupControl();
            this.labelTemplateFile = new DevExpress.XtraEditors.LabelControl();
            this.buttonSelectFile = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlReport)).BeginInit();
            this.groupControlReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSelectFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlReport
            // 
            this.groupControlReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlReport.Controls.Add(this.labelTemplateFile);
            this.groupControlReport.Controls.Add(this.buttonSelectFile);
            this.groupControlReport.Location = new System.Drawing.Point(25, 25);
            this.groupControlReport.Name = "groupControlReport";
            this.groupControlReport.Size = new System.Drawing.Size(645, 125);
            this.groupControlReport.TabIndex = 2;
            this.groupControlReport.Text = "Report settings";
            // 
            // labelTemplateFile
            // 
            this.labelTemplateFile.Location = new System.Drawing.Point(25, 47);
            this.labelTemplateFile.Name = "labelTemplateFile";
            this.labelTemplateFile.Size = new System.Drawing.Size(87, 13);
            this.labelTemplateFile.TabIndex = 0;
            this.labelTemplateFile.Text = "Excel template file";
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectFile.Location = new System.Drawing.Point(165, 44);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonSelectFile.Size = new System.Drawing.Size(455, 20);
            this.buttonSelectFile.TabIndex = 1;
            this.buttonSelectFile.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonSelectFile_ButtonClick);
            // 
            // CompanyStandardReportSettingsUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.groupControlReport);
            this.Name = "CompanyStandardReportSettingsUC";
            this.Size = new System.Drawing.Size(700, 200);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlReport)).EndInit();
            this.groupControlReport.ResumeLayout(false);
            this.groupControlReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSelectFile.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlReport;
        private DevExpress.XtraEditors.LabelControl labelTemplateFile;
        private DevExpress.XtraEditors.ButtonEdit buttonSelectFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
