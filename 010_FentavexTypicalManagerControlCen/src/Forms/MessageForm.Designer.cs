namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class MessageForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.simpleButtonQuit = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.pictureEditImage = new DevExpress.XtraEditors.PictureEdit();
            this.simpleButtonYesAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRetry = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNo = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNoAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopyToClipboard = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemYellAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNoAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRetry = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemQuit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControlMessage = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemCopyToClipboard = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemYellAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelControlMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCopyToClipboard)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            resources.ApplyResources(this.ribbon, "ribbon");
            // 
            // ribbon.ExpandCollapseItem
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            // 
            // clientPanel
            // 
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
            this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.layoutControlButtons);
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // 
            // simpleButtonQuit
            // 
            this.simpleButtonQuit.AutoWidthInLayoutControl = true;
            this.simpleButtonQuit.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.simpleButtonQuit, "simpleButtonQuit");
            this.simpleButtonQuit.Name = "simpleButtonQuit";
            this.simpleButtonQuit.StyleController = this.layoutControlButtons;
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AllowCustomization = false;
            resources.ApplyResources(this.layoutControlButtons, "layoutControlButtons");
            this.layoutControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.layoutControlButtons.Controls.Add(this.pictureEditImage);
            this.layoutControlButtons.Controls.Add(this.simpleButtonQuit);
            this.layoutControlButtons.Controls.Add(this.simpleButtonYesAll);
            this.layoutControlButtons.Controls.Add(this.simpleButtonRetry);
            this.layoutControlButtons.Controls.Add(this.simpleButtonNo);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCancel);
            this.layoutControlButtons.Controls.Add(this.simpleButtonNoAll);
            this.layoutControlButtons.Controls.Add(this.simpleButtonOK);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCopyToClipboard);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1972, 360, 599, 355);
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            // 
            // pictureEditImage
            // 
            resources.ApplyResources(this.pictureEditImage, "pictureEditImage");
            this.pictureEditImage.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEditImage.MenuManager = this.ribbon;
            this.pictureEditImage.Name = "pictureEditImage";
            this.pictureEditImage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditImage.Properties.Appearance.BackColor")));
            this.pictureEditImage.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditImage.StyleController = this.layoutControlButtons;
            // 
            // simpleButtonYesAll
            // 
            this.simpleButtonYesAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonYesAll, "simpleButtonYesAll");
            this.simpleButtonYesAll.Name = "simpleButtonYesAll";
            this.simpleButtonYesAll.StyleController = this.layoutControlButtons;
            this.simpleButtonYesAll.Click += new System.EventHandler(this.simpleButtonYesAll_Click);
            // 
            // simpleButtonRetry
            // 
            this.simpleButtonRetry.AutoWidthInLayoutControl = true;
            this.simpleButtonRetry.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.simpleButtonRetry, "simpleButtonRetry");
            this.simpleButtonRetry.Name = "simpleButtonRetry";
            this.simpleButtonRetry.StyleController = this.layoutControlButtons;
            // 
            // simpleButtonNo
            // 
            this.simpleButtonNo.AutoWidthInLayoutControl = true;
            this.simpleButtonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.simpleButtonNo, "simpleButtonNo");
            this.simpleButtonNo.Name = "simpleButtonNo";
            this.simpleButtonNo.StyleController = this.layoutControlButtons;
            this.simpleButtonNo.Click += new System.EventHandler(this.simpleButtonNo_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.AutoWidthInLayoutControl = true;
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.StyleController = this.layoutControlButtons;
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonNoAll
            // 
            this.simpleButtonNoAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonNoAll, "simpleButtonNoAll");
            this.simpleButtonNoAll.Name = "simpleButtonNoAll";
            this.simpleButtonNoAll.StyleController = this.layoutControlButtons;
            this.simpleButtonNoAll.Click += new System.EventHandler(this.simpleButtonNoAll_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.AutoWidthInLayoutControl = true;
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.StyleController = this.layoutControlButtons;
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCopyToClipboard
            // 
            this.simpleButtonCopyToClipboard.AutoWidthInLayoutControl = true;
            this.simpleButtonCopyToClipboard.ImageOptions.Image = global::Fentavex.TypicalManager.ControlCenter.Client.Properties.Resources.copy_24;
            resources.ApplyResources(this.simpleButtonCopyToClipboard, "simpleButtonCopyToClipboard");
            this.simpleButtonCopyToClipboard.Name = "simpleButtonCopyToClipboard";
            this.simpleButtonCopyToClipboard.StyleController = this.layoutControlButtons;
            this.simpleButtonCopyToClipboard.Click += new System.EventHandler(this.simpleButtonCopyToClipboard_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(706, 154);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemOK,
            this.layoutControlItemYellAll,
            this.layoutControlItemNo,
            this.layoutControlItemNoAll,
            this.layoutControlItemCancel,
            this.layoutControlItemRetry,
            this.layoutControlItemQuit,
            this.layoutControlGroup2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.ShowInCustomizationForm = false;
            this.layoutControlGroup3.Size = new System.Drawing.Size(686, 134);
            // 
            // layoutControlItemOK
            // 
            this.layoutControlItemOK.Control = this.simpleButtonOK;
            this.layoutControlItemOK.Location = new System.Drawing.Point(0, 108);
            this.layoutControlItemOK.Name = "layoutControlItemOK";
            this.layoutControlItemOK.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemOK.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOK.TextVisible = false;
            this.layoutControlItemOK.TrimClientAreaToControl = false;
            // 
            // layoutControlItemYellAll
            // 
            this.layoutControlItemYellAll.Control = this.simpleButtonYesAll;
            this.layoutControlItemYellAll.Location = new System.Drawing.Point(98, 108);
            this.layoutControlItemYellAll.Name = "layoutControlItemYellAll";
            this.layoutControlItemYellAll.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemYellAll.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemYellAll.TextVisible = false;
            this.layoutControlItemYellAll.TrimClientAreaToControl = false;
            // 
            // layoutControlItemNo
            // 
            this.layoutControlItemNo.Control = this.simpleButtonNo;
            this.layoutControlItemNo.Location = new System.Drawing.Point(196, 108);
            this.layoutControlItemNo.Name = "layoutControlItemNo";
            this.layoutControlItemNo.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemNo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNo.TextVisible = false;
            this.layoutControlItemNo.TrimClientAreaToControl = false;
            // 
            // layoutControlItemNoAll
            // 
            this.layoutControlItemNoAll.Control = this.simpleButtonNoAll;
            this.layoutControlItemNoAll.Location = new System.Drawing.Point(294, 108);
            this.layoutControlItemNoAll.Name = "layoutControlItemNoAll";
            this.layoutControlItemNoAll.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemNoAll.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNoAll.TextVisible = false;
            this.layoutControlItemNoAll.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemCancel.Location = new System.Drawing.Point(392, 108);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            this.layoutControlItemCancel.TrimClientAreaToControl = false;
            // 
            // layoutControlItemRetry
            // 
            this.layoutControlItemRetry.Control = this.simpleButtonRetry;
            this.layoutControlItemRetry.FillControlToClientArea = false;
            this.layoutControlItemRetry.Location = new System.Drawing.Point(490, 108);
            this.layoutControlItemRetry.Name = "layoutControlItemRetry";
            this.layoutControlItemRetry.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemRetry.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRetry.TextVisible = false;
            this.layoutControlItemRetry.TrimClientAreaToControl = false;
            // 
            // layoutControlItemQuit
            // 
            this.layoutControlItemQuit.Control = this.simpleButtonQuit;
            this.layoutControlItemQuit.Location = new System.Drawing.Point(588, 108);
            this.layoutControlItemQuit.Name = "layoutControlItemQuit";
            this.layoutControlItemQuit.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemQuit.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemQuit.TextVisible = false;
            this.layoutControlItemQuit.TrimClientAreaToControl = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.labelControlMessage,
            this.emptySpaceItem1,
            this.layoutControlItemCopyToClipboard});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.ShowTabPageCloseButton = true;
            this.layoutControlGroup2.Size = new System.Drawing.Size(686, 108);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEditImage;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(74, 74);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.AllowHotTrack = false;
            this.labelControlMessage.Location = new System.Drawing.Point(74, 0);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new System.Drawing.Size(128, 74);
            this.labelControlMessage.TextSize = new System.Drawing.Size(124, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(202, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(484, 74);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemCopyToClipboard
            // 
            this.layoutControlItemCopyToClipboard.Control = this.simpleButtonCopyToClipboard;
            this.layoutControlItemCopyToClipboard.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.layoutControlItemCopyToClipboard.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItemCopyToClipboard.Name = "layoutControlItem2";
            this.layoutControlItemCopyToClipboard.Size = new System.Drawing.Size(686, 34);
            this.layoutControlItemCopyToClipboard.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCopyToClipboard.TextVisible = false;
            // 
            // MessageForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.simpleButtonCancel;
            this.Name = "MessageForm";
            this.Text = "Message";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemYellAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelControlMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCopyToClipboard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNoAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYesAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonQuit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRetry;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRetry;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemQuit;        
        private DevExpress.XtraEditors.PictureEdit pictureEditImage;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemYellAll;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNoAll;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SimpleLabelItem labelControlMessage;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopyToClipboard;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCopyToClipboard;
    }
}
