namespace Fentavex.TypicalManager.Client.Forms
{
    partial class LoginOfflineForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        protected internal DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeActivate;
        private DevExpress.XtraBars.BarButtonItem barButtonItemActivate;
        private DevExpress.XtraBars.PopupMenu popupMenuNext;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupButtonBar;
        private DevExpress.XtraEditors.PanelControl panelControlContent;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonDeactivate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCreateFile;
        private System.Windows.Forms.Label LabelStepExplanation;
        private System.Windows.Forms.Label LabelWarning;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonActivate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginOfflineForm));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonActivate = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDeactivate = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupButtonBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCreateFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuNext = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemDeActivate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemActivate = new DevExpress.XtraBars.BarButtonItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            // 
            // 
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.barButtonItemDeActivate,
            this.barButtonItemActivate});
            this.ribbon.MaxItemId = 3;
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
            // 
            // TMToolTipController
            // 
            this.TMToolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.SuperTip;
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
            this.layoutControlButtons.Controls.Add(this.simpleButtonActivate);
            this.layoutControlButtons.Controls.Add(this.simpleButtonDeactivate);
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, 0);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Root = this.layoutControlGroupButtonBar;
            this.layoutControlButtons.Size = new System.Drawing.Size(560, 28);
            this.layoutControlButtons.TabIndex = 1;
            this.layoutControlButtons.Text = "layoutControlButtons";
            // 
            // simpleButtonActivate
            // 
            this.simpleButtonActivate.AutoWidthInLayoutControl = true;
            this.simpleButtonActivate.Location = new System.Drawing.Point(105, 3);
            this.simpleButtonActivate.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonActivate.Name = "simpleButtonActivate";
            this.simpleButtonActivate.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonActivate.StyleController = this.layoutControlButtons;
            this.simpleButtonActivate.TabIndex = 1;
            this.simpleButtonActivate.Text = "Activate";
            this.simpleButtonActivate.Click += new System.EventHandler(this.simpleButtonActivate_Click);
            // 
            // simpleButtonDeactivate
            // 
            this.simpleButtonDeactivate.AutoWidthInLayoutControl = true;
            this.simpleButtonDeactivate.Location = new System.Drawing.Point(7, 3);
            this.simpleButtonDeactivate.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonDeactivate.Name = "simpleButtonDeactivate";
            this.simpleButtonDeactivate.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonDeactivate.StyleController = this.layoutControlButtons;
            this.simpleButtonDeactivate.TabIndex = 3;
            this.simpleButtonDeactivate.Text = "Deactivate";
            this.simpleButtonDeactivate.Click += new System.EventHandler(this.simpleButtonDeActivate_Click);
            // 
            // layoutControlGroupButtonBar
            // 
            this.layoutControlGroupButtonBar.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupButtonBar.GroupBordersVisible = false;
            this.layoutControlGroupButtonBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemCreateFile,
            this.layoutControlItem1});
            this.layoutControlGroupButtonBar.Name = "Root";
            this.layoutControlGroupButtonBar.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 10, 1, 1);
            this.layoutControlGroupButtonBar.Size = new System.Drawing.Size(560, 28);
            this.layoutControlGroupButtonBar.TextVisible = false;
            // 
            // layoutControlItemCreateFile
            // 
            this.layoutControlItemCreateFile.Control = this.simpleButtonDeactivate;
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
            this.layoutControlItem1.Control = this.simpleButtonActivate;
            this.layoutControlItem1.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(447, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // popupMenuNext
            // 
            this.popupMenuNext.ItemLinks.Add(this.barButtonItemDeActivate);
            this.popupMenuNext.ItemLinks.Add(this.barButtonItemActivate);
            this.popupMenuNext.Name = "popupMenuNext";
            this.popupMenuNext.Ribbon = this.ribbon;
            // 
            // barButtonItemDeActivate
            // 
            this.barButtonItemDeActivate.Caption = "Deactivate";
            this.barButtonItemDeActivate.Id = 1;
            this.barButtonItemDeActivate.Name = "barButtonItemDeActivate";
            this.barButtonItemDeActivate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeActivate_ItemClick);

            this.barButtonItemActivate.Caption = "Activate";
            this.barButtonItemActivate.Id = 2;
            this.barButtonItemActivate.Name = "barButtonItemActivate";
            this.barButtonItemActivate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemActivate_ItemClick);
            // 
            // panelControlContent
            // 
            this.panelControlContent.AutoSize = true;
            this.panelControlContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControlContent.Controls.Add(this.LabelWarning);
            this.panelControlContent.Controls.Add(this.LabelStepExplanation);
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(560, 188);
            this.panelControlContent.TabIndex = 18;
            // 
            // LabelWarning
            // 
            this.LabelWarning.AutoSize = true;
            this.LabelWarning.Location = new System.Drawing.Point(12, 47);
            this.LabelWarning.Name = "LabelWarning";
            this.LabelWarning.Size = new System.Drawing.Size(354, 39);
            this.LabelWarning.TabIndex = 2;
            this.LabelWarning.Text = "Welcome to the Typical Manager offline activation/deactivation terminal.\r\nPlease select Deactivate to start the offline deactivation wizard.\r\nOr select Activate to start the offline activation wizard";
            // 
            // LabelStepExplanation
            // 
            this.LabelStepExplanation.AutoSize = true;
            this.LabelStepExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelStepExplanation.Location = new System.Drawing.Point(12, 17);
            this.LabelStepExplanation.Name = "LabelStepExplanation";
            this.LabelStepExplanation.Size = new System.Drawing.Size(146, 17);
            this.LabelStepExplanation.TabIndex = 1;
            this.LabelStepExplanation.Text = "Activate or Deactivate";
            // 
            // LoginOfflineForm
            // 
            this.Caption = "Offline activation/deactivation";
            this.ClientSize = new System.Drawing.Size(560, 298);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(562, 230);
            this.Name = "LoginOfflineForm";
            this.Text = "Offline activation/deactivation";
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
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
