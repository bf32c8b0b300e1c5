using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.Import;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using static Fentavex.TypicalManager.Client.UserControls.ContextMenu.ObsoleteItemContextMenuExtender;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof (AbstractCommunicatorProvider))]
    public class FileToApplicationForm : BaseModalForm, IFileToApplicationForm
    {
        private IContainer components = null;
        
        #region Constructor

        public FileToApplicationForm(TmForms tmForm)
            : base(GetApplicationForm(tmForm))
        {
            SaveRestoreBaseUC = false;
            InitializeComponent();
        }

        

        #endregion

        #region Events

        internal event CancelEventHandler OnCancelImport;

        #endregion

        #region Public methods

        public void CreateGridControl()
        {
            this.validateImport.TmForm = this.TypicalManagerForm;
            this.validateImport.CreateGridControl();
        }

        public void FillGrid(object dataCollection, List<GridField> gridFields)
        {
            this.validateImport.FillGrid(dataCollection, gridFields);
            RestoreLayoutSettings();
        }

        #endregion
        
        public IValidateImportUC ValidateImport => this.validateImport;

        private static TmForms GetApplicationForm(TmForms tmForm)
        {
            switch(tmForm)
            {
                case TmForms.ImportEngineeringForm: return TmForms.ImportToApplicationEngineeringForm;
                case TmForms.ImportLanguageValuesForm: return TmForms.ImportToApplicationLanguageValuesForm;
                case TmForms.ImportArticleForm: return TmForms.ImportToApplicationArticleForm;
                case TmForms.ImportElectricalLocationForm: return TmForms.ImportToApplicationElectricalLocationForm;
                case TmForms.ImportNumericValuesForm: return TmForms.ImportToApplicationNumericValuesForm;
                case TmForms.ImportIoPositionForm: return TmForms.ImportToApplicationIoPositionForm;
                case TmForms.ImportValueSetForm: return TmForms.ImportToApplicationValueSetForm;
                case TmForms.ImportHourRegistrationForm: return TmForms.ImportToApplicationHourRegistrationForm;
                case TmForms.ImportHardwareConfigurationForm: return TmForms.ImportToApplicationHardwareConfigurationForm;
                case TmForms.ImportProjectStructureForm: return TmForms.ImportToApplicationProjectStructureIdForm;
                case TmForms.ImportLibraryDataTaskForm: return TmForms.ImportToApplicationLibraryDataTaskForm;
                case TmForms.ImportLibraryDataAttributeForm: return TmForms.ImportToApplicationLibraryDataAttributeForm;
                default: return TmForms.None_DontSave;
            }
        }

        public bool ShowInDialog()
        {
            return (ShowDialog() == DialogResult.OK);
        }

        /// <summary>
        /// Gets or sets a value indicating whether OK button is enabled.
        /// </summary>
        /// <value>True - if enabled, false if not.</value>
        public bool OkButtonEnabled
        {
            get
            {
                return btnButtonOK.Enabled;
            }
            set
            {
                btnButtonOK.Enabled = value;
            }
        }

        internal void SetObsoleteItemContextMenu(IObsoleteItemContextMenuExtender extender, ImportProjectStructureType importType)
        {
            this.validateImport.SetObsoleteItemContextMenu(extender, importType);
        }

        private void ButtonExportExcel_Click(object sender, EventArgs e)
        {
            this.validateImport.ExportToExcel();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            CancelEventArgs a = new CancelEventArgs();
            OnCancelImport?.Invoke(this, a);
            if (a.Cancel) return;
            
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void FileToApplicationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        private void SaveSettings()
        {
            this.BusinessServices.UserSetting.SaveSetting("ImportFormHideEmptyColumnsSetting", this.validateImport.HideEmptyColumns, null, this.UserSettingBaseFormName);
            if (this.validateImport?.GridFilterString != null)
            {
                this.BusinessServices.UserSetting.SaveSetting("ImportFormActiveFilter", this.validateImport.GridFilterString, null, this.UserSettingBaseFormName);
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileToApplicationForm));
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnButtonExportExcel = new DevExpress.XtraEditors.SimpleButton();
            this.btnButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.validateImport = new ValidateImportUC();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            this.SuspendLayout();
            // ribbon
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.ExpandCollapseItem.ImageOptions.AllowGlyphSkinning = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ribbon.ExpandCollapseItem.ImageOptions.AllowGlyphSkinning")));
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 2;
            this.ribbon.OptionsMenuMinWidth = 449;
            this.ribbon.SearchEditItem.Alignment = ((DevExpress.XtraBars.BarItemLinkAlignment)(resources.GetObject("ribbon.SearchEditItem.Alignment")));
            this.ribbon.SearchEditItem.EditWidth = ((int)(resources.GetObject("ribbon.SearchEditItem.EditWidth")));
            this.ribbon.SearchEditItem.Id = -5000;
            this.ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning")));
            this.ribbon.ShowDisplayOptionsMenuButton = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ribbon.ShowDisplayOptionsMenuButton")));
            this.ribbon.ShowMoreCommandsButton = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ribbon.ShowMoreCommandsButton")));
            this.ribbon.ShowPageHeadersInFormCaption = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ribbon.ShowPageHeadersInFormCaption")));
            this.ribbon.ShowPageHeadersMode = ((DevExpress.XtraBars.Ribbon.ShowPageHeadersMode)(resources.GetObject("ribbon.ShowPageHeadersMode")));
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // clientPanel
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.validateImport);
            this.clientPanel.Controls.Add(this.panelControlButtons);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            // ribbonStatusBar
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // panelControlButtons
            this.panelControlButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControlButtons.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
            this.panelControlButtons.BorderStyle = ((DevExpress.XtraEditors.Controls.BorderStyles)(resources.GetObject("panelControlButtons.BorderStyle")));
            this.panelControlButtons.Controls.Add(this.layoutControl1);
            this.panelControlButtons.Name = "panelControlButtons";
            // layoutControl1
            this.layoutControl1.AllowCustomization = false;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.btnButtonCancel);
            this.layoutControl1.Controls.Add(this.btnButtonExportExcel);
            this.layoutControl1.Controls.Add(this.btnButtonOK);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlButtons;
            // btnButtonCancel
            resources.ApplyResources(this.btnButtonCancel, "btnButtonCancel");
            this.btnButtonCancel.AutoWidthInLayoutControl = true;
            this.btnButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnButtonCancel.Name = "btnButtonCancel";
            this.btnButtonCancel.StyleController = this.layoutControl1;
            // btnButtonExportExcel
            this.btnButtonExportExcel.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnButtonExportExcel, "btnButtonExportExcel");
            this.btnButtonExportExcel.Name = "btnButtonExportExcel";
            this.btnButtonExportExcel.StyleController = this.layoutControl1;
            this.btnButtonExportExcel.Click += new System.EventHandler(this.ButtonExportExcel_Click);
            // btnButtonOK
            this.btnButtonOK.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnButtonOK, "btnButtonOK");
            this.btnButtonOK.Name = "btnButtonOK";
            this.btnButtonOK.StyleController = this.layoutControl1;
            this.btnButtonOK.Click += new System.EventHandler(this.ButtonOk_Click);
            // layoutControlButtons
            this.layoutControlButtons.AllowCustomizeChildren = false;
            this.layoutControlButtons.EnableIndentsWithoutBorders = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("layoutControlButtons.EnableIndentsWithoutBorders")));
            this.layoutControlButtons.GroupBordersVisible = ((bool)(resources.GetObject("layoutControlButtons.GroupBordersVisible")));
            this.layoutControlButtons.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemExport,
            this.layoutControlItemOk,
            this.layoutControlItemCancel});
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlButtons.Size = new System.Drawing.Size(1046, 28);
            this.layoutControlButtons.TextVisible = false;
            // layoutControlItemExport
            this.layoutControlItemExport.Control = this.btnButtonExportExcel;
            resources.ApplyResources(this.layoutControlItemExport, "layoutControlItemExport");
            this.layoutControlItemExport.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.ShowInCustomizationForm = false;
            this.layoutControlItemExport.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            this.layoutControlItemExport.TrimClientAreaToControl = false;
            // layoutControlItemOk
            this.layoutControlItemOk.Control = this.btnButtonOK;
            this.layoutControlItemOk.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemOk.Name = "layoutControlItemOk";
            this.layoutControlItemOk.ShowInCustomizationForm = false;
            this.layoutControlItemOk.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemOk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOk.TextVisible = false;
            this.layoutControlItemOk.TrimClientAreaToControl = false;
            // layoutControlItemCancel
            this.layoutControlItemCancel.Control = this.btnButtonCancel;
            this.layoutControlItemCancel.Location = new System.Drawing.Point(196, 0);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.ShowInCustomizationForm = false;
            this.layoutControlItemCancel.Size = new System.Drawing.Size(830, 26);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            this.layoutControlItemCancel.TrimClientAreaToControl = false;
            // validateImport
            resources.ApplyResources(this.validateImport, "validateImport");
            this.validateImport.Name = "validateImport";
            this.validateImport.TmForm = Fentavex.TypicalManager.Client.Utils.TmForms.None;
            // FileToApplicationForm
            this.Caption = "Excel to Typical Manager";
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FileToApplicationForm.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FileToApplicationForm.IconOptions.Image")));
            this.MaximizeBox = true;
            this.Name = "FileToApplicationForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileToApplicationForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Layout

        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected internal PanelControl panelControlButtons;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected SimpleButton btnButtonCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected SimpleButton btnButtonOK;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected SimpleButton btnButtonExportExcel;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlButtons;
        private LayoutControlItem layoutControlItemExport;
        private LayoutControlItem layoutControlItemOk;
        private LayoutControlItem layoutControlItemCancel;
        private ValidateImportUC validateImport;
        #endregion
    }
}
