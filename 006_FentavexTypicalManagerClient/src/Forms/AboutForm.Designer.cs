namespace Fentavex.TypicalManager.Client.Forms
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.labelControlImprovementProgram = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProductName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelControlDatabaseVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlServer = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDatabase = new DevExpress.XtraEditors.LabelControl();
            this.labelControlRights = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCopyRight = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupImprovementProgram = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButtonTermsAndConditions = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupImprovementProgram.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(115, 5);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ribbon.MaxItemId = 2;
            this.ribbon.Size = new System.Drawing.Size(325, 49);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.tableLayoutPanel1);
            this.clientPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clientPanel.Size = new System.Drawing.Size(325, 336);
            this.clientPanel.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 417);
            this.ribbonStatusBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbonStatusBar.Size = new System.Drawing.Size(325, 31);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.59119F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.40881F));
            this.tableLayoutPanel1.Controls.Add(this.labelControlImprovementProgram, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.labelControlProductName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlVersion, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLogo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlDatabaseVersion, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControlServer, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControlDatabase, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControlRights, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelControlCopyRight, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.radioGroupImprovementProgram, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonTermsAndConditions, 1, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(325, 336);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // labelControlImprovementProgram
            // 
            this.labelControlImprovementProgram.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControlImprovementProgram, 2);
            this.labelControlImprovementProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlImprovementProgram.Location = new System.Drawing.Point(5, 223);
            this.labelControlImprovementProgram.Margin = new System.Windows.Forms.Padding(5);
            this.labelControlImprovementProgram.Name = "labelControlImprovementProgram";
            this.labelControlImprovementProgram.Size = new System.Drawing.Size(315, 30);
            this.labelControlImprovementProgram.TabIndex = 12;
            this.labelControlImprovementProgram.Text = "Improvement\r\nprogram\r\n";
            // 
            // labelControlProductName
            // 
            this.labelControlProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlProductName.Location = new System.Drawing.Point(115, 13);
            this.labelControlProductName.Name = "labelControlProductName";
            this.labelControlProductName.Size = new System.Drawing.Size(207, 19);
            this.labelControlProductName.TabIndex = 2;
            this.labelControlProductName.Text = "Product Name";
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlVersion.Location = new System.Drawing.Point(115, 38);
            this.labelControlVersion.Name = "labelControlVersion";
            this.labelControlVersion.Size = new System.Drawing.Size(207, 19);
            this.labelControlVersion.TabIndex = 3;
            this.labelControlVersion.Text = "Version";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLogo.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.Info_123;
            this.pictureBoxLogo.Location = new System.Drawing.Point(3, 13);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBoxLogo, 7);
            this.pictureBoxLogo.Size = new System.Drawing.Size(106, 169);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 6;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelControlDatabaseVersion
            // 
            this.labelControlDatabaseVersion.Location = new System.Drawing.Point(115, 63);
            this.labelControlDatabaseVersion.Name = "labelControlDatabaseVersion";
            this.labelControlDatabaseVersion.Size = new System.Drawing.Size(84, 13);
            this.labelControlDatabaseVersion.TabIndex = 8;
            this.labelControlDatabaseVersion.Text = "Database version";
            // 
            // labelControlServer
            // 
            this.labelControlServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlServer.Location = new System.Drawing.Point(115, 88);
            this.labelControlServer.Name = "labelControlServer";
            this.labelControlServer.Size = new System.Drawing.Size(207, 19);
            this.labelControlServer.TabIndex = 9;
            this.labelControlServer.Text = "Server";
            // 
            // labelControlDatabase
            // 
            this.labelControlDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlDatabase.Location = new System.Drawing.Point(115, 113);
            this.labelControlDatabase.Name = "labelControlDatabase";
            this.labelControlDatabase.Size = new System.Drawing.Size(207, 19);
            this.labelControlDatabase.TabIndex = 10;
            this.labelControlDatabase.Text = "Database";
            // 
            // labelControlRights
            // 
            this.labelControlRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlRights.Location = new System.Drawing.Point(115, 163);
            this.labelControlRights.Name = "labelControlRights";
            this.labelControlRights.Size = new System.Drawing.Size(207, 19);
            this.labelControlRights.TabIndex = 5;
            this.labelControlRights.Text = "Rights";
            // 
            // labelControlCopyRight
            // 
            this.labelControlCopyRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlCopyRight.Location = new System.Drawing.Point(115, 138);
            this.labelControlCopyRight.Name = "labelControlCopyRight";
            this.labelControlCopyRight.Size = new System.Drawing.Size(207, 19);
            this.labelControlCopyRight.TabIndex = 4;
            this.labelControlCopyRight.Text = "Copyright";
            // 
            // radioGroupImprovementProgram
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.radioGroupImprovementProgram, 2);
            this.radioGroupImprovementProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupImprovementProgram.Location = new System.Drawing.Point(5, 263);
            this.radioGroupImprovementProgram.Margin = new System.Windows.Forms.Padding(5);
            this.radioGroupImprovementProgram.MenuManager = this.ribbon;
            this.radioGroupImprovementProgram.Name = "radioGroupImprovementProgram";
            this.radioGroupImprovementProgram.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupImprovementProgram.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupImprovementProgram.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupImprovementProgram.Size = new System.Drawing.Size(315, 53);
            this.radioGroupImprovementProgram.TabIndex = 11;
            // 
            // simpleButtonTermsAndConditions
            // 
            this.simpleButtonTermsAndConditions.AutoSize = true;
            this.simpleButtonTermsAndConditions.Location = new System.Drawing.Point(115, 188);
            this.simpleButtonTermsAndConditions.Name = "simpleButtonTermsAndConditions";
            this.simpleButtonTermsAndConditions.Size = new System.Drawing.Size(108, 22);
            this.simpleButtonTermsAndConditions.TabIndex = 13;
            this.simpleButtonTermsAndConditions.Text = "Terms && Conditions";
            this.simpleButtonTermsAndConditions.Click += new System.EventHandler(this.simpleButtonTermsAndConditions_Click);
            // 
            // AboutForm
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.Caption = "About";
            this.ClientSize = new System.Drawing.Size(325, 448);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(326, 220);
            this.Name = "AboutForm";
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupImprovementProgram.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControlProductName;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl labelControlCopyRight;
        private DevExpress.XtraEditors.LabelControl labelControlRights;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private DevExpress.XtraEditors.LabelControl labelControlDatabaseVersion;
        private DevExpress.XtraEditors.LabelControl labelControlServer;
        private DevExpress.XtraEditors.LabelControl labelControlDatabase;
        private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControlImprovementProgram;
        private DevExpress.XtraEditors.RadioGroup radioGroupImprovementProgram;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTermsAndConditions;
    }
}
