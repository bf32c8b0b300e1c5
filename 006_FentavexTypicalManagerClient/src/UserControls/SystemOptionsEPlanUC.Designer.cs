namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class SystemOptionsEPlanUC
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupControlTemplateS7Preference = new DevExpress.XtraEditors.GroupControl();
            this.textEditNameTagS7 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEditInsertMarkerEndTagS7 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditDescriptionTagS7 = new DevExpress.XtraEditors.TextEdit();
            this.textEditInsertMarkerBeginTagS7 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlTypicalS7Preference = new DevExpress.XtraEditors.GroupControl();
            this.labelBeginTAG = new DevExpress.XtraEditors.LabelControl();
            this.textEditBeginTagS7 = new DevExpress.XtraEditors.TextEdit();
            this.textEditEndTagS7 = new DevExpress.XtraEditors.TextEdit();
            this.labelEndTAG = new DevExpress.XtraEditors.LabelControl();
            this.groupControlPaths = new DevExpress.XtraEditors.GroupControl();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTemplateS7Preference)).BeginInit();
            this.groupControlTemplateS7Preference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameTagS7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInsertMarkerEndTagS7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescriptionTagS7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInsertMarkerBeginTagS7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTypicalS7Preference)).BeginInit();
            this.groupControlTypicalS7Preference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagS7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagS7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPaths)).BeginInit();
            this.groupControlPaths.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlTemplateS7Preference
            // 
            this.groupControlTemplateS7Preference.Controls.Add(this.textEditNameTagS7);
            this.groupControlTemplateS7Preference.Controls.Add(this.labelControl3);
            this.groupControlTemplateS7Preference.Controls.Add(this.textEditInsertMarkerEndTagS7);
            this.groupControlTemplateS7Preference.Controls.Add(this.labelControl6);
            this.groupControlTemplateS7Preference.Controls.Add(this.labelControl4);
            this.groupControlTemplateS7Preference.Controls.Add(this.textEditDescriptionTagS7);
            this.groupControlTemplateS7Preference.Controls.Add(this.textEditInsertMarkerBeginTagS7);
            this.groupControlTemplateS7Preference.Controls.Add(this.labelControl5);
            this.groupControlTemplateS7Preference.Location = new System.Drawing.Point(13, 110);
            this.groupControlTemplateS7Preference.Name = "groupControlTemplateS7Preference";
            this.groupControlTemplateS7Preference.Size = new System.Drawing.Size(315, 140);
            this.groupControlTemplateS7Preference.TabIndex = 18;
            this.groupControlTemplateS7Preference.Text = "Template";
            // 
            // textEditNameTagS7
            // 
            this.textEditNameTagS7.Location = new System.Drawing.Point(142, 33);
            this.textEditNameTagS7.Name = "textEditNameTagS7";
            this.textEditNameTagS7.Size = new System.Drawing.Size(160, 20);
            this.textEditNameTagS7.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(17, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Name";
            // 
            // textEditInsertMarkerEndTagS7
            // 
            this.textEditInsertMarkerEndTagS7.Location = new System.Drawing.Point(142, 111);
            this.textEditInsertMarkerEndTagS7.Name = "textEditInsertMarkerEndTagS7";
            this.textEditInsertMarkerEndTagS7.Size = new System.Drawing.Size(160, 20);
            this.textEditInsertMarkerEndTagS7.TabIndex = 11;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(17, 114);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(104, 13);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "End template variable";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(17, 62);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(53, 13);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "Description";
            // 
            // textEditDescriptionTagS7
            // 
            this.textEditDescriptionTagS7.Location = new System.Drawing.Point(142, 59);
            this.textEditDescriptionTagS7.Name = "textEditDescriptionTagS7";
            this.textEditDescriptionTagS7.Size = new System.Drawing.Size(160, 20);
            this.textEditDescriptionTagS7.TabIndex = 7;
            // 
            // textEditInsertMarkerBeginTagS7
            // 
            this.textEditInsertMarkerBeginTagS7.Location = new System.Drawing.Point(142, 85);
            this.textEditInsertMarkerBeginTagS7.Name = "textEditInsertMarkerBeginTagS7";
            this.textEditInsertMarkerBeginTagS7.Size = new System.Drawing.Size(160, 20);
            this.textEditInsertMarkerBeginTagS7.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(17, 88);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(112, 13);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "Begin template variable";
            // 
            // groupControlTypicalS7Preference
            // 
            this.groupControlTypicalS7Preference.Controls.Add(this.labelBeginTAG);
            this.groupControlTypicalS7Preference.Controls.Add(this.textEditBeginTagS7);
            this.groupControlTypicalS7Preference.Controls.Add(this.textEditEndTagS7);
            this.groupControlTypicalS7Preference.Controls.Add(this.labelEndTAG);
            this.groupControlTypicalS7Preference.Location = new System.Drawing.Point(13, 15);
            this.groupControlTypicalS7Preference.Name = "groupControlTypicalS7Preference";
            this.groupControlTypicalS7Preference.Size = new System.Drawing.Size(315, 90);
            this.groupControlTypicalS7Preference.TabIndex = 17;
            this.groupControlTypicalS7Preference.Text = "Typical";
            // 
            // labelBeginTAG
            // 
            this.labelBeginTAG.Location = new System.Drawing.Point(17, 36);
            this.labelBeginTAG.Name = "labelBeginTAG";
            this.labelBeginTAG.Size = new System.Drawing.Size(101, 13);
            this.labelBeginTAG.TabIndex = 2;
            this.labelBeginTAG.Text = "Begin typical variable";
            // 
            // textEditBeginTagS7
            // 
            this.textEditBeginTagS7.Location = new System.Drawing.Point(142, 33);
            this.textEditBeginTagS7.Name = "textEditBeginTagS7";
            this.textEditBeginTagS7.Size = new System.Drawing.Size(160, 20);
            this.textEditBeginTagS7.TabIndex = 0;
            // 
            // textEditEndTagS7
            // 
            this.textEditEndTagS7.Location = new System.Drawing.Point(142, 59);
            this.textEditEndTagS7.Name = "textEditEndTagS7";
            this.textEditEndTagS7.Size = new System.Drawing.Size(160, 20);
            this.textEditEndTagS7.TabIndex = 3;
            // 
            // labelEndTAG
            // 
            this.labelEndTAG.Location = new System.Drawing.Point(17, 62);
            this.labelEndTAG.Name = "labelEndTAG";
            this.labelEndTAG.Size = new System.Drawing.Size(93, 13);
            this.labelEndTAG.TabIndex = 4;
            this.labelEndTAG.Text = "End typical variable";
            // 
            // groupControlPaths
            // 
            this.groupControlPaths.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlPaths.Controls.Add(this.buttonEdit1);
            this.groupControlPaths.Controls.Add(this.labelControl9);
            this.groupControlPaths.Location = new System.Drawing.Point(25, 25);
            this.groupControlPaths.Name = "groupControlPaths";
            this.groupControlPaths.Size = new System.Drawing.Size(596, 80);
            this.groupControlPaths.TabIndex = 18;
            this.groupControlPaths.Text = "Typical settings";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit1.Location = new System.Drawing.Point(160, 43);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Size = new System.Drawing.Size(414, 20);
            this.buttonEdit1.TabIndex = 3;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(23, 45);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(104, 13);
            this.labelControl9.TabIndex = 2;
            this.labelControl9.Text = "Typical drawings path";
            // 
            // SystemOptionsEPlanUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupControlPaths);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SystemOptionsEPlanUC";
            this.Size = new System.Drawing.Size(644, 201);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTemplateS7Preference)).EndInit();
            this.groupControlTemplateS7Preference.ResumeLayout(false);
            this.groupControlTemplateS7Preference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameTagS7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInsertMarkerEndTagS7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescriptionTagS7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInsertMarkerBeginTagS7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTypicalS7Preference)).EndInit();
            this.groupControlTypicalS7Preference.ResumeLayout(false);
            this.groupControlTypicalS7Preference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBeginTagS7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEndTagS7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPaths)).EndInit();
            this.groupControlPaths.ResumeLayout(false);
            this.groupControlPaths.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControlTemplateS7Preference;
        private DevExpress.XtraEditors.TextEdit textEditNameTagS7;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEditInsertMarkerEndTagS7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditDescriptionTagS7;
        private DevExpress.XtraEditors.TextEdit textEditInsertMarkerBeginTagS7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GroupControl groupControlTypicalS7Preference;
        private DevExpress.XtraEditors.LabelControl labelBeginTAG;
        private DevExpress.XtraEditors.TextEdit textEditBeginTagS7;
        private DevExpress.XtraEditors.TextEdit textEditEndTagS7;
        private DevExpress.XtraEditors.LabelControl labelEndTAG;
        private DevExpress.XtraEditors.GroupControl groupControlPaths;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
    }
}
