namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class CompanyStandardElectricalSettingsUC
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
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.buttonEditDirectory = new DevExpress.XtraEditors.ButtonEdit();
            this.labelDirectory = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditImageDirectory = new DevExpress.XtraEditors.ButtonEdit();
            this.labelImageDirectory = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditImageDirectory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.buttonEditDirectory);
            this.groupControl2.Controls.Add(this.labelDirectory);
            this.groupControl2.Controls.Add(this.buttonEditImageDirectory);
            this.groupControl2.Controls.Add(this.labelImageDirectory);
            this.groupControl2.Location = new System.Drawing.Point(25, 25);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(650, 125);
            this.groupControl2.TabIndex = 21;
            this.groupControl2.Text = "Typical settings";
            // 
            // buttonEditDirectory
            // 
            this.buttonEditDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditDirectory.Location = new System.Drawing.Point(165, 78);
            this.buttonEditDirectory.Name = "buttonEditDirectory";
            this.buttonEditDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditDirectory.Size = new System.Drawing.Size(468, 20);
            this.buttonEditDirectory.TabIndex = 9;
            this.buttonEditDirectory.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_ButtonClick);
            // 
            // labelDirectory
            // 
            this.labelDirectory.Location = new System.Drawing.Point(15, 80);
            this.labelDirectory.Name = "labelDirectory";
            this.labelDirectory.Size = new System.Drawing.Size(79, 13);
            this.labelDirectory.TabIndex = 8;
            this.labelDirectory.Text = "Typical directory";
            // 
            // buttonEditImageDirectory
            // 
            this.buttonEditImageDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditImageDirectory.Location = new System.Drawing.Point(165, 43);
            this.buttonEditImageDirectory.Name = "buttonEditImageDirectory";
            this.buttonEditImageDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditImageDirectory.Size = new System.Drawing.Size(468, 20);
            this.buttonEditImageDirectory.TabIndex = 7;
            this.buttonEditImageDirectory.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_ButtonClick);
            // 
            // labelImageDirectory
            // 
            this.labelImageDirectory.Location = new System.Drawing.Point(15, 45);
            this.labelImageDirectory.Name = "labelImageDirectory";
            this.labelImageDirectory.Size = new System.Drawing.Size(110, 13);
            this.labelImageDirectory.TabIndex = 5;
            this.labelImageDirectory.Text = "Typical image directory";
            // 
            // CompanyStandardElectricalSettingsUC
            // 
            this.Controls.Add(this.groupControl2);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CompanyStandardElectricalSettingsUC";
            this.Size = new System.Drawing.Size(700, 200);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditImageDirectory.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditDirectory;
        private DevExpress.XtraEditors.LabelControl labelDirectory;
        private DevExpress.XtraEditors.ButtonEdit buttonEditImageDirectory;
        private DevExpress.XtraEditors.LabelControl labelImageDirectory;
    }
}
