namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class ComboBoxCheckListUC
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
            this.cmbList = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblWorksheets = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbList.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbList
            // 
            this.cmbList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbList.Location = new System.Drawing.Point(90, 1);
            this.cmbList.Margin = new System.Windows.Forms.Padding(0);
            this.cmbList.Name = "cmbList";
            this.cmbList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            });
            this.cmbList.Size = new System.Drawing.Size(375, 20);
            this.cmbList.TabIndex = 6;
            // 
            // lblWorksheets
            // 
            this.lblWorksheets.Location = new System.Drawing.Point(2, 4);
            this.lblWorksheets.Name = "lblWorksheets";
            this.lblWorksheets.Size = new System.Drawing.Size(57, 13);
            this.lblWorksheets.TabIndex = 7;
            this.lblWorksheets.Text = "Worksheets";
            // 
            // ComboBoxCheckListUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lblWorksheets);
            this.Controls.Add(this.cmbList);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ComboBoxCheckListUC";
            this.Size = new System.Drawing.Size(466, 23);
            ((System.ComponentModel.ISupportInitialize)(this.cmbList.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbList;
        private DevExpress.XtraEditors.LabelControl lblWorksheets;
    }
}
