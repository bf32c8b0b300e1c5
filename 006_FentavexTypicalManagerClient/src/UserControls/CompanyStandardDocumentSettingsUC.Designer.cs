namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class CompanyStandardDocumentSettingsUC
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
            this.groupControlDocument = new DevExpress.XtraEditors.GroupControl();
            this.labelControlDocumentDirectory = new DevExpress.XtraEditors.LabelControl();
            this.ButtonEditDocumentDirectory = new DevExpress.XtraEditors.ButtonEdit();
            this.folderBrowserDialogDocumentDirectory = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDocument)).BeginInit();
            this.groupControlDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEditDocumentDirectory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlDocument
            // 
            this.groupControlDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlDocument.Controls.Add(this.labelControlDocumentDirectory);
            this.groupControlDocument.Controls.Add(this.ButtonEditDocumentDirectory);
            this.groupControlDocument.Location = new System.Drawing.Point(25, 25);
            this.groupControlDocument.Name = "groupControlDocument";
            this.groupControlDocument.Size = new System.Drawing.Size(645, 125);
            this.groupControlDocument.TabIndex = 2;
            this.groupControlDocument.Text = "Document settings";
            // 
            // labelControlDocumentDirectory
            // 
            this.labelControlDocumentDirectory.Location = new System.Drawing.Point(23, 45);
            this.labelControlDocumentDirectory.Name = "labelControlDocumentDirectory";
            this.labelControlDocumentDirectory.Size = new System.Drawing.Size(94, 13);
            this.labelControlDocumentDirectory.TabIndex = 0;
            this.labelControlDocumentDirectory.Text = "Document directory";
            // 
            // ButtonEditDocumentDirectory
            // 
            this.ButtonEditDocumentDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonEditDocumentDirectory.Location = new System.Drawing.Point(165, 43);
            this.ButtonEditDocumentDirectory.Name = "ButtonEditDocumentDirectory";
            this.ButtonEditDocumentDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ButtonEditDocumentDirectory.Size = new System.Drawing.Size(455, 20);
            this.ButtonEditDocumentDirectory.TabIndex = 1;
            this.ButtonEditDocumentDirectory.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditDocumentDirectory_ButtonClick);
            // 
            // CompanyStandardDocumentSettingsUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.groupControlDocument);
            this.Name = "CompanyStandardDocumentSettingsUC";
            this.Size = new System.Drawing.Size(700, 200);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDocument)).EndInit();
            this.groupControlDocument.ResumeLayout(false);
            this.groupControlDocument.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEditDocumentDirectory.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlDocument;
        private DevExpress.XtraEditors.LabelControl labelControlDocumentDirectory;
        private DevExpress.XtraEditors.ButtonEdit ButtonEditDocumentDirectory;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogDocumentDirectory;
    }
}
