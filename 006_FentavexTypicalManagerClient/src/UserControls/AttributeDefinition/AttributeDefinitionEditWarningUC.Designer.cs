namespace Fentavex.TypicalManager.Client.UserControls.AttributeDefinition
{
    partial class AttributeDefinitionEditWarningUC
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
            this.WarningCaptionIcon = new System.Windows.Forms.PictureBox();
            this.WarningCaption1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.WarningCaptionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // WarningCaptionIcon
            // 
            this.WarningCaptionIcon.BackColor = System.Drawing.Color.Transparent;
            this.WarningCaptionIcon.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.warning_32;
            this.WarningCaptionIcon.Location = new System.Drawing.Point(3, 3);
            this.WarningCaptionIcon.Name = "WarningCaptionIcon";
            this.WarningCaptionIcon.Size = new System.Drawing.Size(32, 32);
            this.WarningCaptionIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.WarningCaptionIcon.TabIndex = 2;
            this.WarningCaptionIcon.TabStop = false;
            // 
            // WarningCaption1
            // 
            this.WarningCaption1.AutoSize = true;
            this.WarningCaption1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.WarningCaption1.BackColor = System.Drawing.Color.Transparent;
            this.WarningCaption1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.WarningCaption1.Location = new System.Drawing.Point(41, 5);
            this.WarningCaption1.Name = "WarningCaption1";
            this.WarningCaption1.Size = new System.Drawing.Size(233, 13);
            this.WarningCaption1.TabIndex = 0;
            this.WarningCaption1.Text = "You are changing the global Attribute! This might affect other Products, Modules" +
    " or Templates.";
            // 
            // AttributeDefinitionEditWarningUC
            // 
            this.AutoSize = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WarningCaption1);
            this.Controls.Add(this.WarningCaptionIcon);
            this.Name = "AttributeDefinitionEditWarningUC";
            this.Size = new System.Drawing.Size(278, 39);
            ((System.ComponentModel.ISupportInitialize)(this.WarningCaptionIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox WarningCaptionIcon;
        private DevExpress.XtraEditors.LabelControl WarningCaption1;
    }
}
