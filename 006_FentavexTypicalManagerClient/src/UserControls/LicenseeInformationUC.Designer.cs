namespace Fentavex.TypicalManager.Client.UserControls
{
	partial class LicenseeInformationUC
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseeInformationUC));
            this.tableLayoutPanelLicenseeInfo = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelControlCompanyNameValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProductName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProductNameValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProductVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProductVersionValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControlKeyId = new DevExpress.XtraEditors.LabelControl();
            this.labelControlKeyIdValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompanyName = new DevExpress.XtraEditors.LabelControl();
            this.panelModules = new System.Windows.Forms.Panel();
            this.labelControlKeyType = new DevExpress.XtraEditors.LabelControl();
            this.labelControlKeyTypeValue = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelLicenseeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelLicenseeInfo
            // 
            resources.ApplyResources(this.tableLayoutPanelLicenseeInfo, "tableLayoutPanelLicenseeInfo");
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.pictureBoxLogo, 0, 1);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlCompanyNameValue, 2, 1);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlProductName, 1, 2);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlProductNameValue, 2, 2);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlProductVersion, 1, 3);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlProductVersionValue, 2, 3);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlKeyId, 1, 4);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlKeyIdValue, 2, 4);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlCompanyName, 1, 1);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.panelModules, 0, 6);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlKeyType, 1, 5);
            this.tableLayoutPanelLicenseeInfo.Controls.Add(this.labelControlKeyTypeValue, 2, 5);
            this.tableLayoutPanelLicenseeInfo.Name = "tableLayoutPanelLicenseeInfo";
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.tableLayoutPanelLicenseeInfo.SetRowSpan(this.pictureBoxLogo, 3);
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelControlCompanyNameValue
            // 
            resources.ApplyResources(this.labelControlCompanyNameValue, "labelControlCompanyNameValue");
            this.labelControlCompanyNameValue.Name = "labelControlCompanyNameValue";
            // 
            // labelControlProductName
            // 
            resources.ApplyResources(this.labelControlProductName, "labelControlProductName");
            this.labelControlProductName.Name = "labelControlProductName";
            // 
            // labelControlProductNameValue
            // 
            resources.ApplyResources(this.labelControlProductNameValue, "labelControlProductNameValue");
            this.labelControlProductNameValue.Name = "labelControlProductNameValue";
            // 
            // labelControlProductVersion
            // 
            resources.ApplyResources(this.labelControlProductVersion, "labelControlProductVersion");
            this.labelControlProductVersion.Name = "labelControlProductVersion";
            // 
            // labelControlProductVersionValue
            // 
            resources.ApplyResources(this.labelControlProductVersionValue, "labelControlProductVersionValue");
            this.labelControlProductVersionValue.Name = "labelControlProductVersionValue";
            // 
            // labelControlKeyId
            // 
            resources.ApplyResources(this.labelControlKeyId, "labelControlKeyId");
            this.labelControlKeyId.Name = "labelControlKeyId";
            // 
            // labelControlKeyIdValue
            // 
            resources.ApplyResources(this.labelControlKeyIdValue, "labelControlKeyIdValue");
            this.labelControlKeyIdValue.Name = "labelControlKeyIdValue";
            // 
            // labelControlCompanyName
            // 
            resources.ApplyResources(this.labelControlCompanyName, "labelControlCompanyName");
            this.labelControlCompanyName.Name = "labelControlCompanyName";
            // 
            // panelModules
            // 
            resources.ApplyResources(this.panelModules, "panelModules");
            this.tableLayoutPanelLicenseeInfo.SetColumnSpan(this.panelModules, 3);
            this.panelModules.Name = "panelModules";
            // 
            // labelControlKeyType
            // 
            resources.ApplyResources(this.labelControlKeyType, "labelControlKeyType");
            this.labelControlKeyType.Name = "labelControlKeyType";
            // 
            // labelControlKeyTypeValue
            // 
            resources.ApplyResources(this.labelControlKeyTypeValue, "labelControlKeyTypeValue");
            this.labelControlKeyTypeValue.Name = "labelControlKeyTypeValue";
            // 
            // LicenseeInformationUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanelLicenseeInfo);
            resources.ApplyResources(this, "$this");
            this.Name = "LicenseeInformationUC";
            this.tableLayoutPanelLicenseeInfo.ResumeLayout(false);
            this.tableLayoutPanelLicenseeInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanelLicenseeInfo;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private DevExpress.XtraEditors.LabelControl labelControlCompanyNameValue;
        private DevExpress.XtraEditors.LabelControl labelControlKeyId;
        private DevExpress.XtraEditors.LabelControl labelControlKeyIdValue;
        private DevExpress.XtraEditors.LabelControl labelControlProductName;
        private DevExpress.XtraEditors.LabelControl labelControlProductNameValue;
        private DevExpress.XtraEditors.LabelControl labelControlProductVersion;
        private DevExpress.XtraEditors.LabelControl labelControlProductVersionValue;
        private DevExpress.XtraEditors.LabelControl labelControlCompanyName;
        private System.Windows.Forms.Panel panelModules;
        private DevExpress.XtraEditors.LabelControl labelControlKeyType;
        private DevExpress.XtraEditors.LabelControl labelControlKeyTypeValue;
    }
}
