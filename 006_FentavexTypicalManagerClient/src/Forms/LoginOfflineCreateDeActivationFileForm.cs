/*
 * Presents one modal step for creating an offline deactivation file, with a short explanation, a
 * link and three buttons. The form does no file work itself: the Create button and the popup bar
 * item both raise OnCreateDeactivationFile, and Finish raises OnFinish, so the owner does the real
 * work. Previous closes the form with DialogResult.No. The configuration service resolved at
 * construction supplies the address the link opens.
 */
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Client.Forms
{
    public class LoginOfflineCreateDeActivationFileForm : BaseModalForm, ILoginOfflineCreateDeActivationFileForm
    {
        private readonly IConfigurationSettingSystem fSetting;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        protected internal DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCreateFile;
        private DevExpress.XtraBars.PopupMenu popupMenuNext;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupButtonBar;
        private DevExpress.XtraEditors.PanelControl panelControlContent;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonPrevious;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonCreateFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCreateFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNext;
        private System.Windows.Forms.Label LabelStepExplanation;
        private System.Windows.Forms.LinkLabel linkLabel1;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonFinish;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        public LoginOfflineCreateDeActivationFileForm() : base()
        {
            InitializeComponent();
            // Resolved after InitializeComponent; the link handler reads it, so a missing
            // registration surfaces here rather than on click.
            fSetting = ServiceLocator.Resolve<IConfigurationSettingSystem>();
        }

        public event EventHandler OnCreateDeactivationFile;

        public event EventHandler OnFinish;

        private void barButtonItemCreateDeactivationFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateDeactivationFile();
        }

        private void simpleButtonCreateDeactivationFile_Click(object sender, EventArgs e)
        {
            CreateDeactivationFile();
        }

        private void simpleButtonPrevious_Click(object sender, EventArgs e)
        {
            Previous();
        }

        private void CreateDeactivationFile()
        {
            // With no subscriber this does nothing, so the button appears to work but nothing
            // happens.
            OnCreateDeactivationFile?.Invoke(this, EventArgs.Empty);
        }

        private void Previous()
        {
            // Set before Close so the caller reading the result can tell going back apart from
            // other outcomes.
            DialogResult = DialogResult.No;
            Close();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.LinkVisited = true;

            // Opens the address from configuration rather than the text shown in the label.
            System.Diagnostics.Process.Start(fSetting.LicenseSpringOfflineUri);
        }

        private void simpleButtonFinish_Click(object sender, EventArgs e)
        {
            // Subscribers receive the Finish button as sender, not the form as with
            // OnCreateDeactivationFile.
            OnFinish?.Invoke(sender, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns popupMenuNext, which was created with it, so disposing it
            // releases the menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout items are crossed: layoutControlItemNext holds the Create button and
        /// layoutControlItemCreateFile holds Previous.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCreateFile = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupButtonBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNext = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCreateFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuNext = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemCreateFile = new DevExpress.XtraBars.BarButtonItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.LabelStepExplanation = new System.Windows.Forms.Label();
            this.simpleButtonFinish = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupButtonBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemCreateFile});
            this.ribbon.MaxItemId = 2;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(560, 49);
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
            this.clientPanel.Size = new System.Drawing.Size(560, 218);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 267);
            this.ribbonStatusBar.Size = new System.Drawing.Size(560, 31);
            this.ribbonStatusBar.Visible = false;
            // 
            // TMToolTipController
            // 
            this.TMToolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.AutoSize = true;
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this.layoutControlButtons);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 190);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(560, 28);
            this.panelControlButtons.TabIndex = 17;
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Controls.Add(this.simpleButtonFinish);
            this.layoutControlButtons.Controls.Add(this.simpleButtonPrevious);
            this.layoutControlButtons.Controls.Add(this.simpleButtonCreateFile);
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, 0);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Root = this.layoutControlGroupButtonBar;
            this.layoutControlButtons.Size = new System.Drawing.Size(560, 28);
            this.layoutControlButtons.TabIndex = 1;
            this.layoutControlButtons.Text = "layoutControlButtons";
            // 
            // simpleButtonPrevious
            // 
            this.simpleButtonPrevious.AutoWidthInLayoutControl = true;
            this.simpleButtonPrevious.Location = new System.Drawing.Point(7, 3);
            this.simpleButtonPrevious.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonPrevious.Name = "simpleButtonPrevious";
            this.simpleButtonPrevious.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonPrevious.StyleController = this.layoutControlButtons;
            this.simpleButtonPrevious.TabIndex = 3;
            this.simpleButtonPrevious.Text = "Previous";
            this.simpleButtonPrevious.Click += new System.EventHandler(this.simpleButtonPrevious_Click);
            // 
            // simpleButtonCreateFile
            // 
            this.simpleButtonCreateFile.AutoWidthInLayoutControl = true;
            this.simpleButtonCreateFile.Location = new System.Drawing.Point(105, 3);
            this.simpleButtonCreateFile.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonCreateFile.Name = "simpleButtonCreateFile";
            this.simpleButtonCreateFile.Size = new System.Drawing.Size(121, 22);
            this.simpleButtonCreateFile.StyleController = this.layoutControlButtons;
            this.simpleButtonCreateFile.TabIndex = 2;
            this.simpleButtonCreateFile.Text = "Create deactivation file";
            this.simpleButtonCreateFile.Click += new System.EventHandler(this.simpleButtonCreateDeactivationFile_Click);
            // 
            // layoutControlGroupButtonBar
            // 
            this.layoutControlGroupButtonBar.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupButtonBar.GroupBordersVisible = false;
            this.layoutControlGroupButtonBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNext,
            this.layoutControlItemCreateFile,
            this.layoutControlItem1});
            this.layoutControlGroupButtonBar.Name = "Root";
            this.layoutControlGroupButtonBar.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 10, 1, 1);
            this.layoutControlGroupButtonBar.Size = new System.Drawing.Size(560, 28);
            this.layoutControlGroupButtonBar.TextVisible = false;
            // 
            // layoutControlItemNext
            // 
            this.layoutControlItemNext.Control = this.simpleButtonCreateFile;
            this.layoutControlItemNext.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemNext.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemNext.Name = "layoutControlItemNext";
            this.layoutControlItemNext.ShowInCustomizationForm = false;
            this.layoutControlItemNext.Size = new System.Drawing.Size(125, 26);
            this.layoutControlItemNext.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNext.TextVisible = false;
            this.layoutControlItemNext.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCreateFile
            // 
            this.layoutControlItemCreateFile.Control = this.simpleButtonPrevious;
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
            // popupMenuNext
            // 
            this.popupMenuNext.ItemLinks.Add(this.barButtonItemCreateFile);
            this.popupMenuNext.Name = "popupMenuNext";
            this.popupMenuNext.Ribbon = this.ribbon;
            // 
            // barButtonItemCreateFile
            // 
            this.barButtonItemCreateFile.Caption = "Create deactivation file";
            this.barButtonItemCreateFile.Id = 0;
            this.barButtonItemCreateFile.Name = "barButtonItemCreateFile";
            this.barButtonItemCreateFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCreateDeactivationFile_ItemClick);
            // 
            // panelControlContent
            // 
            this.panelControlContent.AutoSize = true;
            this.panelControlContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControlContent.Controls.Add(this.linkLabel1);
            this.panelControlContent.Controls.Add(this.LabelStepExplanation);
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(560, 190);
            this.panelControlContent.TabIndex = 18;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(58, 39);
            this.linkLabel1.Location = new System.Drawing.Point(12, 59);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(262, 45);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "After creating the deactivation file, upload the file \r\nto https://saas.licensespring.com/offline/\r\nand the license will be released";
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // LabelStepExplanation
            // 
            this.LabelStepExplanation.AutoSize = true;
            this.LabelStepExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelStepExplanation.Location = new System.Drawing.Point(12, 17);
            this.LabelStepExplanation.Name = "LabelStepExplanation";
            this.LabelStepExplanation.Size = new System.Drawing.Size(194, 17);
            this.LabelStepExplanation.TabIndex = 1;
            this.LabelStepExplanation.Text = "Create offline deactivation file";
            // 
            // simpleButtonFinish
            // 
            this.simpleButtonFinish.AutoWidthInLayoutControl = true;
            this.simpleButtonFinish.Location = new System.Drawing.Point(454, 3);
            this.simpleButtonFinish.MinimumSize = new System.Drawing.Size(94, 0);
            this.simpleButtonFinish.Name = "simpleButtonFinish";
            this.simpleButtonFinish.Size = new System.Drawing.Size(94, 22);
            this.simpleButtonFinish.StyleController = this.layoutControlButtons;
            this.simpleButtonFinish.TabIndex = 4;
            this.simpleButtonFinish.Text = "Finish";
            this.simpleButtonFinish.Click += new System.EventHandler(this.simpleButtonFinish_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonFinish;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItem1.Location = new System.Drawing.Point(223, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(322, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // LoginOfflineCreateDeActivationFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Caption = "Offline deactivation";
            this.ClientSize = new System.Drawing.Size(560, 298);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(562, 230);
            this.Name = "LoginOfflineCreateDeActivationFileForm";
            this.Text = "Offline deactivation";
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
