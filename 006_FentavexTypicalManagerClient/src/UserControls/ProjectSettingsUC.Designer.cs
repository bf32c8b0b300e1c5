namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class ProjectSettingsUC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSettingsUC));
            this.panelControlElectricalSettings = new DevExpress.XtraEditors.PanelControl();
            this.groupControlElectrical = new DevExpress.XtraEditors.GroupControl();
            this.lookUpEditElectricalLocationFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlLocationFormat = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.xtraTabControlAutoCad = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageAutoCAD2009_2012 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlElectricalTypical = new DevExpress.XtraEditors.GroupControl();
            this.labelAutoCADSettings = new DevExpress.XtraEditors.LabelControl();
            this.labelAutoCADESettings = new DevExpress.XtraEditors.LabelControl();
            this.ProjectCodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.InstallationCodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.LocationCodeEdit = new DevExpress.XtraEditors.TextEdit();
            this.SectionEdit = new DevExpress.XtraEditors.TextEdit();
            this.SubSectionEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelProjectCode = new DevExpress.XtraEditors.LabelControl();
            this.labelInstallationCode = new DevExpress.XtraEditors.LabelControl();
            this.labelLocationCode = new DevExpress.XtraEditors.LabelControl();
            this.labelSection = new DevExpress.XtraEditors.LabelControl();
            this.labelSubSection = new DevExpress.XtraEditors.LabelControl();
            this.Description3Edit = new DevExpress.XtraEditors.MemoExEdit();
            this.Description2Edit = new DevExpress.XtraEditors.MemoExEdit();
            this.checkEditAutocadElectrical = new DevExpress.XtraEditors.CheckEdit();
            this.Description1Edit = new DevExpress.XtraEditors.MemoExEdit();
            this.labelControlAutoCadElectrical = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditAutoCadProjectExcelTemplate = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditAutoCadProjectDirectory = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProjectExcelTemplate = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProjectFile = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProjectDirectory = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditAutoCadTemplateFile = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditAutoCadProjectFile = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlTemplateFile = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControlEplan = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageEplanP8 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.buttonEditEplanProjectExcelTemplate = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlAutoCadProjectExcelTemplate = new DevExpress.XtraEditors.LabelControl();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.xtraTabControlSeeElectrical = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageSeeElectricalV7 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.buttonEditSeeElectricalProjectExcelTemplate = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControlLogicalSettings = new DevExpress.XtraEditors.PanelControl();
            this.groupControlLogical = new DevExpress.XtraEditors.GroupControl();
            this.lookUpEditLogicalLocationFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControlScadaSettings = new DevExpress.XtraEditors.PanelControl();
            this.groupControlScada = new DevExpress.XtraEditors.GroupControl();
            this.lookUpEditScadaLocationFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControlGeneral = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlGeneral = new DevExpress.XtraEditors.PanelControl();
            this.groupControlTagPreference = new DevExpress.XtraEditors.GroupControl();
            this.checkEditAutomaticallyGenerateTagId = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlAutomaticallyGenerateTagId = new DevExpress.XtraEditors.LabelControl();
            this.panelControlTagStructureFormat = new DevExpress.XtraEditors.PanelControl();
            this.labelControlTagStructureFormat = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditTagCodeFormats = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlTagCodeFormat = new DevExpress.XtraEditors.LabelControl();
            this.groupControlLanguagePreference = new DevExpress.XtraEditors.GroupControl();
            this.lookUpEditSupportedLanguages = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlPreferedLanguage = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlElectricalSettings)).BeginInit();
            this.panelControlElectricalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlElectrical)).BeginInit();
            this.groupControlElectrical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditElectricalLocationFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlAutoCad)).BeginInit();
            this.xtraTabControlAutoCad.SuspendLayout();
            this.xtraTabPageAutoCAD2009_2012.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlElectricalTypical)).BeginInit();
            this.groupControlElectricalTypical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallationCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SectionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubSectionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Description3Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Description2Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutocadElectrical.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Description1Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadProjectExcelTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadProjectDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadTemplateFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadProjectFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlEplan)).BeginInit();
            this.xtraTabControlEplan.SuspendLayout();
            this.xtraTabPageEplanP8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEplanProjectExcelTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlSeeElectrical)).BeginInit();
            this.xtraTabControlSeeElectrical.SuspendLayout();
            this.xtraTabPageSeeElectricalV7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSeeElectricalProjectExcelTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLogicalSettings)).BeginInit();
            this.panelControlLogicalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLogical)).BeginInit();
            this.groupControlLogical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditLogicalLocationFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlScadaSettings)).BeginInit();
            this.panelControlScadaSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlScada)).BeginInit();
            this.groupControlScada.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditScadaLocationFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlGeneral)).BeginInit();
            this.xtraTabControlGeneral.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlGeneral)).BeginInit();
            this.panelControlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTagPreference)).BeginInit();
            this.groupControlTagPreference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutomaticallyGenerateTagId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTagStructureFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTagCodeFormats.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLanguagePreference)).BeginInit();
            this.groupControlLanguagePreference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSupportedLanguages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlElectricalSettings
            // 
            this.panelControlElectricalSettings.Controls.Add(this.groupControlElectrical);
            resources.ApplyResources(this.panelControlElectricalSettings, "panelControlElectricalSettings");
            this.panelControlElectricalSettings.Name = "panelControlElectricalSettings";

            // 
            // groupControlElectrical
            // 
            this.groupControlElectrical.Controls.Add(this.lookUpEditElectricalLocationFormat);
            this.groupControlElectrical.Controls.Add(this.labelControlLocationFormat);
            resources.ApplyResources(this.groupControlElectrical, "groupControlElectrical");
            this.groupControlElectrical.Name = "groupControlElectrical";
            // 
            // lookUpEditElectricalLocationFormat
            // 
            resources.ApplyResources(this.lookUpEditElectricalLocationFormat, "lookUpEditElectricalLocationFormat");
            this.lookUpEditElectricalLocationFormat.Name = "lookUpEditElectricalLocationFormat";
            this.lookUpEditElectricalLocationFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditElectricalLocationFormat.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditElectricalLocationFormat.Properties.Buttons1"))))});
            this.lookUpEditElectricalLocationFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditElectricalLocationFormat.Properties.Columns"), resources.GetString("lookUpEditElectricalLocationFormat.Properties.Columns1"))});
            this.lookUpEditElectricalLocationFormat.Properties.NullText = resources.GetString("lookUpEditElectricalLocationFormat.Properties.NullText");
            this.lookUpEditElectricalLocationFormat.Properties.ShowHeader = false;
            this.lookUpEditElectricalLocationFormat.ButtonClick += LookUpEdit_ButtonClick;
            // 
            // labelControlLocationFormat
            // 
            resources.ApplyResources(this.labelControlLocationFormat, "labelControlLocationFormat");
            this.labelControlLocationFormat.Name = "labelControlLocationFormat";
            // 
            // xtraTabControlAutoCad
            // 
            this.xtraTabControlAutoCad.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControlAutoCad.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.xtraTabControlAutoCad, "xtraTabControlAutoCad");
            this.xtraTabControlAutoCad.Name = "xtraTabControlAutoCad";
            this.xtraTabControlAutoCad.SelectedTabPage = this.xtraTabPageAutoCAD2009_2012;
            this.xtraTabControlAutoCad.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageAutoCAD2009_2012});
            // 
            // xtraTabPageAutoCAD2009_2012
            // 
            this.xtraTabPageAutoCAD2009_2012.Appearance.PageClient.BackColor = System.Drawing.Color.Red;
            this.xtraTabPageAutoCAD2009_2012.Appearance.PageClient.Options.UseBackColor = true;
            resources.ApplyResources(this.xtraTabPageAutoCAD2009_2012, "xtraTabPageAutoCAD2009_2012");
            this.xtraTabPageAutoCAD2009_2012.Controls.Add(this.groupControlElectricalTypical);
            this.xtraTabPageAutoCAD2009_2012.Name = "xtraTabPageAutoCAD2009_2012";
            // 
            // groupControlElectricalTypical
            // 
            resources.ApplyResources(this.groupControlElectricalTypical, "groupControlElectricalTypical");
            this.groupControlElectricalTypical.Controls.Add(this.labelAutoCADSettings);
            this.groupControlElectricalTypical.Controls.Add(this.labelAutoCADESettings);
            this.groupControlElectricalTypical.Controls.Add(this.ProjectCodeEdit);
            this.groupControlElectricalTypical.Controls.Add(this.InstallationCodeEdit);
            this.groupControlElectricalTypical.Controls.Add(this.LocationCodeEdit);
            this.groupControlElectricalTypical.Controls.Add(this.SectionEdit);
            this.groupControlElectricalTypical.Controls.Add(this.SubSectionEdit);
            this.groupControlElectricalTypical.Controls.Add(this.labelProjectCode);
            this.groupControlElectricalTypical.Controls.Add(this.labelInstallationCode);
            this.groupControlElectricalTypical.Controls.Add(this.labelLocationCode);
            this.groupControlElectricalTypical.Controls.Add(this.labelSection);
            this.groupControlElectricalTypical.Controls.Add(this.labelSubSection);
            this.groupControlElectricalTypical.Controls.Add(this.Description3Edit);
            this.groupControlElectricalTypical.Controls.Add(this.Description2Edit);
            this.groupControlElectricalTypical.Controls.Add(this.checkEditAutocadElectrical);
            this.groupControlElectricalTypical.Controls.Add(this.Description1Edit);
            this.groupControlElectricalTypical.Controls.Add(this.labelControlAutoCadElectrical);
            this.groupControlElectricalTypical.Controls.Add(this.labelControl5);
            this.groupControlElectricalTypical.Controls.Add(this.buttonEditAutoCadProjectExcelTemplate);
            this.groupControlElectricalTypical.Controls.Add(this.labelControl7);
            this.groupControlElectricalTypical.Controls.Add(this.buttonEditAutoCadProjectDirectory);
            this.groupControlElectricalTypical.Controls.Add(this.labelControl6);
            this.groupControlElectricalTypical.Controls.Add(this.labelControlProjectExcelTemplate);
            this.groupControlElectricalTypical.Controls.Add(this.labelControlProjectFile);
            this.groupControlElectricalTypical.Controls.Add(this.labelControlProjectDirectory);
            this.groupControlElectricalTypical.Controls.Add(this.buttonEditAutoCadTemplateFile);
            this.groupControlElectricalTypical.Controls.Add(this.buttonEditAutoCadProjectFile);
            this.groupControlElectricalTypical.Controls.Add(this.labelControlTemplateFile);
            this.groupControlElectricalTypical.Name = "groupControlElectricalTypical";
            // 
            // labelAutoCADSettings
            // 
            resources.ApplyResources(this.labelAutoCADSettings, "labelAutoCADSettings");
            this.labelAutoCADSettings.Name = "labelAutoCADSettings";
            // 
            // labelAutoCADESettings
            // 
            resources.ApplyResources(this.labelAutoCADESettings, "labelAutoCADESettings");
            this.labelAutoCADESettings.Name = "labelAutoCADESettings";
            // 
            // ProjectCodeEdit
            // 
            resources.ApplyResources(this.ProjectCodeEdit, "ProjectCodeEdit");
            this.ProjectCodeEdit.Name = "ProjectCodeEdit";
            this.ProjectCodeEdit.Properties.EditValueChangedDelay = 300;
            this.ProjectCodeEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            // 
            // InstallationCodeEdit
            // 
            resources.ApplyResources(this.InstallationCodeEdit, "InstallationCodeEdit");
            this.InstallationCodeEdit.Name = "InstallationCodeEdit";
            this.InstallationCodeEdit.Properties.EditValueChangedDelay = 300;
            this.InstallationCodeEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            // 
            // LocationCodeEdit
            // 
            resources.ApplyResources(this.LocationCodeEdit, "LocationCodeEdit");
            this.LocationCodeEdit.Name = "LocationCodeEdit";
            this.LocationCodeEdit.Properties.EditValueChangedDelay = 300;
            this.LocationCodeEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            // 
            // SectionEdit
            // 
            resources.ApplyResources(this.SectionEdit, "SectionEdit");
            this.SectionEdit.Name = "SectionEdit";
            this.SectionEdit.Properties.EditValueChangedDelay = 300;
            this.SectionEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            // 
            // SubSectionEdit
            // 
            resources.ApplyResources(this.SubSectionEdit, "SubSectionEdit");
            this.SubSectionEdit.Name = "SubSectionEdit";
            this.SubSectionEdit.Properties.EditValueChangedDelay = 300;
            this.SubSectionEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            // 
            // labelProjectCode
            // 
            resources.ApplyResources(this.labelProjectCode, "labelProjectCode");
            this.labelProjectCode.Name = "labelProjectCode";
            // 
            // labelInstallationCode
            // 
            resources.ApplyResources(this.labelInstallationCode, "labelInstallationCode");
            this.labelInstallationCode.Name = "labelInstallationCode";
            // 
            // labelLocationCode
            // 
            resources.ApplyResources(this.labelLocationCode, "labelLocationCode");
            this.labelLocationCode.Name = "labelLocationCode";
            // 
            // labelSection
            // 
            resources.ApplyResources(this.labelSection, "labelSection");
            this.labelSection.Name = "labelSection";
            // 
            // labelSubSection
            // 
            resources.ApplyResources(this.labelSubSection, "labelSubSection");
            this.labelSubSection.Name = "labelSubSection";
            // 
            // Description3Edit
            // 
            resources.ApplyResources(this.Description3Edit, "Description3Edit");
            this.Description3Edit.Name = "Description3Edit";
            this.Description3Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Description3Edit.Properties.Buttons"))))});
            this.Description3Edit.Properties.ShowIcon = false;
            // 
            // Description2Edit
            // 
            resources.ApplyResources(this.Description2Edit, "Description2Edit");
            this.Description2Edit.Name = "Description2Edit";
            this.Description2Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Description2Edit.Properties.Buttons"))))});
            this.Description2Edit.Properties.ShowIcon = false;
            // 
            // checkEditAutocadElectrical
            // 
            resources.ApplyResources(this.checkEditAutocadElectrical, "checkEditAutocadElectrical");
            this.checkEditAutocadElectrical.Name = "checkEditAutocadElectrical";
            this.checkEditAutocadElectrical.Properties.Caption = resources.GetString("checkEditAutocadElectrical.Properties.Caption");
            this.checkEditAutocadElectrical.CheckedChanged += CheckEditAutoCadElectrical_CheckedChanged;
            // 
            // Description1Edit
            // 
            resources.ApplyResources(this.Description1Edit, "Description1Edit");
            this.Description1Edit.Name = "Description1Edit";
            this.Description1Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Description1Edit.Properties.Buttons"))))});
            this.Description1Edit.Properties.ShowIcon = false;
            // 
            // labelControlAutoCadElectrical
            // 
            resources.ApplyResources(this.labelControlAutoCadElectrical, "labelControlAutoCadElectrical");
            this.labelControlAutoCadElectrical.Name = "labelControlAutoCadElectrical";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // buttonEditAutoCadProjectExcelTemplate
            // 
            resources.ApplyResources(this.buttonEditAutoCadProjectExcelTemplate, "buttonEditAutoCadProjectExcelTemplate");
            this.buttonEditAutoCadProjectExcelTemplate.Name = "buttonEditAutoCadProjectExcelTemplate";
            this.buttonEditAutoCadProjectExcelTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditAutoCadProjectExcelTemplate.ButtonClick += ButtonEditAutoCadProjectExcelTemplate_ButtonClick;
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // buttonEditAutoCadProjectDirectory
            // 
            resources.ApplyResources(this.buttonEditAutoCadProjectDirectory, "buttonEditAutoCadProjectDirectory");
            this.buttonEditAutoCadProjectDirectory.Name = "buttonEditAutoCadProjectDirectory";
            this.buttonEditAutoCadProjectDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditAutoCadProjectDirectory.ButtonClick += ButtonEditProjectDirectory_ButtonClick;
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControlProjectExcelTemplate
            // 
            resources.ApplyResources(this.labelControlProjectExcelTemplate, "labelControlProjectExcelTemplate");
            this.labelControlProjectExcelTemplate.Name = "labelControlProjectExcelTemplate";
            // 
            // labelControlProjectFile
            // 
            resources.ApplyResources(this.labelControlProjectFile, "labelControlProjectFile");
            this.labelControlProjectFile.Name = "labelControlProjectFile";
            // 
            // labelControlProjectDirectory
            // 
            resources.ApplyResources(this.labelControlProjectDirectory, "labelControlProjectDirectory");
            this.labelControlProjectDirectory.Name = "labelControlProjectDirectory";
            // 
            // buttonEditAutoCadTemplateFile
            // 
            resources.ApplyResources(this.buttonEditAutoCadTemplateFile, "buttonEditAutoCadTemplateFile");
            this.buttonEditAutoCadTemplateFile.Name = "buttonEditAutoCadTemplateFile";
            this.buttonEditAutoCadTemplateFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditAutoCadTemplateFile.ButtonClick += ButtonEditAutoCadTemplateFile_ButtonClick;
            // 
            // buttonEditAutoCadProjectFile
            // 
            resources.ApplyResources(this.buttonEditAutoCadProjectFile, "buttonEditAutoCadProjectFile");
            this.buttonEditAutoCadProjectFile.Name = "buttonEditAutoCadProjectFile";
            this.buttonEditAutoCadProjectFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditAutoCadProjectFile.ButtonClick += ButtonEditAutoCadProjectFile_ButtonClick;
            // 
            // labelControlTemplateFile
            // 
            resources.ApplyResources(this.labelControlTemplateFile, "labelControlTemplateFile");
            this.labelControlTemplateFile.Name = "labelControlTemplateFile";
            // 
            // xtraTabControlEplan
            // 
            this.xtraTabControlEplan.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControlEplan.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.xtraTabControlEplan, "xtraTabControlEplan");
            this.xtraTabControlEplan.Name = "xtraTabControlEplan";
            this.xtraTabControlEplan.SelectedTabPage = this.xtraTabPageEplanP8;
            this.xtraTabControlEplan.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageEplanP8});
            // 
            // xtraTabPageEplanP8
            // 
            this.xtraTabPageEplanP8.Controls.Add(this.groupControl1);
            this.xtraTabPageEplanP8.Name = "xtraTabPageEplanP8";
            resources.ApplyResources(this.xtraTabPageEplanP8, "xtraTabPageEplanP8");
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.buttonEditEplanProjectExcelTemplate);
            this.groupControl1.Controls.Add(this.labelControlAutoCadProjectExcelTemplate);
            this.groupControl1.Name = "groupControl1";
            // 
            // buttonEditEplanProjectExcelTemplate
            // 
            resources.ApplyResources(this.buttonEditEplanProjectExcelTemplate, "buttonEditEplanProjectExcelTemplate");
            this.buttonEditEplanProjectExcelTemplate.Name = "buttonEditEplanProjectExcelTemplate";
            this.buttonEditEplanProjectExcelTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEplanProjectExcelTemplate.ButtonClick += ButtonEditEPlanProjectExcelTemplate_ButtonClick;
            // 
            // labelControlAutoCadProjectExcelTemplate
            // 
            resources.ApplyResources(this.labelControlAutoCadProjectExcelTemplate, "labelControlAutoCadProjectExcelTemplate");
            this.labelControlAutoCadProjectExcelTemplate.Name = "labelControlAutoCadProjectExcelTemplate";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // xtraTabControlSeeElectrical
            // 
            this.xtraTabControlSeeElectrical.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControlSeeElectrical.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.xtraTabControlSeeElectrical, "xtraTabControlSeeElectrical");
            this.xtraTabControlSeeElectrical.Name = "xtraTabControlSeeElectrical";
            this.xtraTabControlSeeElectrical.SelectedTabPage = this.xtraTabPageSeeElectricalV7;
            this.xtraTabControlSeeElectrical.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageSeeElectricalV7});
            // 
            // xtraTabPageSeeElectricalV7
            // 
            this.xtraTabPageSeeElectricalV7.Controls.Add(this.groupControl2);
            this.xtraTabPageSeeElectricalV7.Name = "xtraTabPageSeeElectricalV7";
            resources.ApplyResources(this.xtraTabPageSeeElectricalV7, "xtraTabPageSeeElectricalV7");
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.buttonEditSeeElectricalProjectExcelTemplate);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Name = "groupControl2";
            // 
            // buttonEditSeeElectricalProjectExcelTemplate
            // 
            resources.ApplyResources(this.buttonEditSeeElectricalProjectExcelTemplate, "buttonEditSeeElectricalProjectExcelTemplate");
            this.buttonEditSeeElectricalProjectExcelTemplate.Name = "buttonEditSeeElectricalProjectExcelTemplate";
            this.buttonEditSeeElectricalProjectExcelTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditSeeElectricalProjectExcelTemplate.ButtonClick += ButtonEditSeeElectricalProjectExcelTemplate_ButtonClick;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // panelControlLogicalSettings
            // 
            this.panelControlLogicalSettings.Controls.Add(this.groupControlLogical);
            resources.ApplyResources(this.panelControlLogicalSettings, "panelControlLogicalSettings");
            this.panelControlLogicalSettings.Name = "panelControlLogicalSettings";
            // 
            // groupControlLogical
            // 
            this.groupControlLogical.Controls.Add(this.lookUpEditLogicalLocationFormat);
            this.groupControlLogical.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.groupControlLogical, "groupControlLogical");
            this.groupControlLogical.Name = "groupControlLogical";
            // 
            // lookUpEditLogicalLocationFormat
            // 
            resources.ApplyResources(this.lookUpEditLogicalLocationFormat, "lookUpEditLogicalLocationFormat");
            this.lookUpEditLogicalLocationFormat.Name = "lookUpEditLogicalLocationFormat";
            this.lookUpEditLogicalLocationFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditLogicalLocationFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditLogicalLocationFormat.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditLogicalLocationFormat.Properties.Buttons1"))))});
            this.lookUpEditLogicalLocationFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditLogicalLocationFormat.Properties.Columns"), resources.GetString("lookUpEditLogicalLocationFormat.Properties.Columns1"))});
            this.lookUpEditLogicalLocationFormat.Properties.NullText = resources.GetString("lookUpEditLogicalLocationFormat.Properties.NullText");
            this.lookUpEditLogicalLocationFormat.Properties.ShowHeader = false;
            this.lookUpEditLogicalLocationFormat.ButtonClick += LookUpEdit_ButtonClick;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // panelControlScadaSettings
            // 
            this.panelControlScadaSettings.Controls.Add(this.groupControlScada);
            resources.ApplyResources(this.panelControlScadaSettings, "panelControlScadaSettings");
            this.panelControlScadaSettings.Name = "panelControlScadaSettings";
            // 
            // groupControlScada
            // 
            this.groupControlScada.Controls.Add(this.lookUpEditScadaLocationFormat);
            this.groupControlScada.Controls.Add(this.labelControl3);
            resources.ApplyResources(this.groupControlScada, "groupControlScada");
            this.groupControlScada.Name = "groupControlScada";
            // 
            // lookUpEditScadaLocationFormat
            // 
            resources.ApplyResources(this.lookUpEditScadaLocationFormat, "lookUpEditScadaLocationFormat");
            this.lookUpEditScadaLocationFormat.Name = "lookUpEditScadaLocationFormat";
            this.lookUpEditScadaLocationFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditScadaLocationFormat.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditScadaLocationFormat.Properties.Buttons1"))))});
            this.lookUpEditScadaLocationFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditScadaLocationFormat.Properties.Columns"), resources.GetString("lookUpEditScadaLocationFormat.Properties.Columns1"))});
            this.lookUpEditScadaLocationFormat.Properties.NullText = resources.GetString("lookUpEditScadaLocationFormat.Properties.NullText");
            this.lookUpEditScadaLocationFormat.Properties.ShowHeader = false;
            this.lookUpEditScadaLocationFormat.ButtonClick += LookUpEdit_ButtonClick;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // xtraTabControlGeneral
            // 
            resources.ApplyResources(this.xtraTabControlGeneral, "xtraTabControlGeneral");
            this.xtraTabControlGeneral.Name = "xtraTabControlGeneral";
            this.xtraTabControlGeneral.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControlGeneral.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.panelControlGeneral);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // panelControlGeneral
            // 
            resources.ApplyResources(this.panelControlGeneral, "panelControlGeneral");
            this.panelControlGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlGeneral.Controls.Add(this.groupControlTagPreference);
            this.panelControlGeneral.Controls.Add(this.groupControlLanguagePreference);
            this.panelControlGeneral.Name = "panelControlGeneral";
            // 
            // groupControlTagPreference
            // 
            resources.ApplyResources(this.groupControlTagPreference, "groupControlTagPreference");
            this.groupControlTagPreference.Controls.Add(this.checkEditAutomaticallyGenerateTagId);
            this.groupControlTagPreference.Controls.Add(this.labelControlAutomaticallyGenerateTagId);
            this.groupControlTagPreference.Controls.Add(this.panelControlTagStructureFormat);
            this.groupControlTagPreference.Controls.Add(this.labelControlTagStructureFormat);
            this.groupControlTagPreference.Controls.Add(this.lookUpEditTagCodeFormats);
            this.groupControlTagPreference.Controls.Add(this.labelControlTagCodeFormat);
            this.groupControlTagPreference.Name = "groupControlTagPreference";
            // 
            // checkEditAutomaticallyGenerateTagId
            // 
            resources.ApplyResources(this.checkEditAutomaticallyGenerateTagId, "checkEditAutomaticallyGenerateTagId");
            this.checkEditAutomaticallyGenerateTagId.Name = "checkEditAutomaticallyGenerateTagId";
            this.checkEditAutomaticallyGenerateTagId.Properties.Caption = resources.GetString("checkEditAutomaticallyGenerateTagId.Properties.Caption");
            // 
            // labelControlAutomaticallyGenerateTagId
            // 
            resources.ApplyResources(this.labelControlAutomaticallyGenerateTagId, "labelControlAutomaticallyGenerateTagId");
            this.labelControlAutomaticallyGenerateTagId.Name = "labelControlAutomaticallyGenerateTagId";
            // 
            // panelControlTagStructureFormat
            // 
            resources.ApplyResources(this.panelControlTagStructureFormat, "panelControlTagStructureFormat");
            this.panelControlTagStructureFormat.Name = "panelControlTagStructureFormat";
            // 
            // labelControlTagStructureFormat
            // 
            resources.ApplyResources(this.labelControlTagStructureFormat, "labelControlTagStructureFormat");
            this.labelControlTagStructureFormat.Name = "labelControlTagStructureFormat";
            // 
            // lookUpEditTagCodeFormats
            // 
            resources.ApplyResources(this.lookUpEditTagCodeFormats, "lookUpEditTagCodeFormats");
            this.lookUpEditTagCodeFormats.Name = "lookUpEditTagCodeFormats";
            this.lookUpEditTagCodeFormats.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditTagCodeFormats.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTagCodeFormats.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTagCodeFormats.Properties.Buttons1"))))});
            this.lookUpEditTagCodeFormats.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditTagCodeFormats.Properties.Columns"), resources.GetString("lookUpEditTagCodeFormats.Properties.Columns1"))});
            this.lookUpEditTagCodeFormats.Properties.NullText = resources.GetString("lookUpEditTagCodeFormats.Properties.NullText");
            this.lookUpEditTagCodeFormats.Properties.ShowHeader = false;
            this.lookUpEditTagCodeFormats.ButtonClick += LookUpEdit_ButtonClick;
            // 
            // labelControlTagCodeFormat
            // 
            resources.ApplyResources(this.labelControlTagCodeFormat, "labelControlTagCodeFormat");
            this.labelControlTagCodeFormat.Name = "labelControlTagCodeFormat";
            // 
            // groupControlLanguagePreference
            // 
            resources.ApplyResources(this.groupControlLanguagePreference, "groupControlLanguagePreference");
            this.groupControlLanguagePreference.Controls.Add(this.lookUpEditSupportedLanguages);
            this.groupControlLanguagePreference.Controls.Add(this.labelControlPreferedLanguage);
            this.groupControlLanguagePreference.Name = "groupControlLanguagePreference";
            // 
            // lookUpEditSupportedLanguages
            // 
            resources.ApplyResources(this.lookUpEditSupportedLanguages, "lookUpEditSupportedLanguages");
            this.lookUpEditSupportedLanguages.Name = "lookUpEditSupportedLanguages";
            this.lookUpEditSupportedLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditSupportedLanguages.Properties.Buttons"))))});
            this.lookUpEditSupportedLanguages.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditSupportedLanguages.Properties.Columns"), resources.GetString("lookUpEditSupportedLanguages.Properties.Columns1"))});
            this.lookUpEditSupportedLanguages.Properties.NullText = resources.GetString("lookUpEditSupportedLanguages.Properties.NullText");
            this.lookUpEditSupportedLanguages.Properties.ShowHeader = false;
            // 
            // labelControlPreferedLanguage
            // 
            resources.ApplyResources(this.labelControlPreferedLanguage, "labelControlPreferedLanguage");
            this.labelControlPreferedLanguage.Name = "labelControlPreferedLanguage";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // ProjectSettingsUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.xtraTabControlGeneral);
            this.Controls.Add(this.panelControlScadaSettings);
            this.Controls.Add(this.panelControlElectricalSettings);
            this.Controls.Add(this.panelControlLogicalSettings);
            this.Controls.Add(this.xtraTabControlSeeElectrical);
            this.Controls.Add(this.xtraTabControlEplan);
            this.Controls.Add(this.xtraTabControlAutoCad);
            this.Name = "ProjectSettingsUC";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlElectricalSettings)).EndInit();
            this.panelControlElectricalSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlElectrical)).EndInit();
            this.groupControlElectrical.ResumeLayout(false);
            this.groupControlElectrical.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditElectricalLocationFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlAutoCad)).EndInit();
            this.xtraTabControlAutoCad.ResumeLayout(false);
            this.xtraTabPageAutoCAD2009_2012.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlElectricalTypical)).EndInit();
            this.groupControlElectricalTypical.ResumeLayout(false);
            this.groupControlElectricalTypical.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallationCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SectionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubSectionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Description3Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Description2Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutocadElectrical.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Description1Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadProjectExcelTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadProjectDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadTemplateFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditAutoCadProjectFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlEplan)).EndInit();
            this.xtraTabControlEplan.ResumeLayout(false);
            this.xtraTabPageEplanP8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEplanProjectExcelTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlSeeElectrical)).EndInit();
            this.xtraTabControlSeeElectrical.ResumeLayout(false);
            this.xtraTabPageSeeElectricalV7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSeeElectricalProjectExcelTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLogicalSettings)).EndInit();
            this.panelControlLogicalSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLogical)).EndInit();
            this.groupControlLogical.ResumeLayout(false);
            this.groupControlLogical.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditLogicalLocationFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlScadaSettings)).EndInit();
            this.panelControlScadaSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlScada)).EndInit();
            this.groupControlScada.ResumeLayout(false);
            this.groupControlScada.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditScadaLocationFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlGeneral)).EndInit();
            this.xtraTabControlGeneral.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlGeneral)).EndInit();
            this.panelControlGeneral.ResumeLayout(false);
            this.panelControlGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTagPreference)).EndInit();
            this.groupControlTagPreference.ResumeLayout(false);
            this.groupControlTagPreference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutomaticallyGenerateTagId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTagStructureFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTagCodeFormats.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLanguagePreference)).EndInit();
            this.groupControlLanguagePreference.ResumeLayout(false);
            this.groupControlLanguagePreference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSupportedLanguages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlElectrical;

        private DevExpress.XtraEditors.LookUpEdit lookUpEditElectricalLocationFormat;
        private DevExpress.XtraEditors.LabelControl labelControlLocationFormat;
        private DevExpress.XtraEditors.PanelControl panelControlElectricalSettings;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlAutoCad;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageAutoCAD2009_2012;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlEplan;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageEplanP8;
        private DevExpress.XtraEditors.GroupControl groupControlElectricalTypical;
        private DevExpress.XtraEditors.ButtonEdit buttonEditAutoCadProjectExcelTemplate;
        private DevExpress.XtraEditors.ButtonEdit buttonEditAutoCadTemplateFile;
        private DevExpress.XtraEditors.ButtonEdit buttonEditAutoCadProjectFile;
        private DevExpress.XtraEditors.ButtonEdit buttonEditAutoCadProjectDirectory;
        private DevExpress.XtraEditors.LabelControl labelControlTemplateFile;
        private DevExpress.XtraEditors.LabelControl labelControlProjectFile;
        private DevExpress.XtraEditors.LabelControl labelControlProjectDirectory;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditEplanProjectExcelTemplate;
        private DevExpress.XtraEditors.LabelControl labelControlAutoCadProjectExcelTemplate;
        private DevExpress.XtraEditors.LabelControl labelControlAutoCadElectrical;
        private DevExpress.XtraEditors.CheckEdit checkEditAutocadElectrical;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlSeeElectrical;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSeeElectricalV7;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSeeElectricalProjectExcelTemplate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControlLogicalSettings;
        private DevExpress.XtraEditors.GroupControl groupControlLogical;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditLogicalLocationFormat;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControlScadaSettings;
        private DevExpress.XtraEditors.GroupControl groupControlScada;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditScadaLocationFormat;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.MemoExEdit Description1Edit;
        private DevExpress.XtraEditors.MemoExEdit Description3Edit;
        private DevExpress.XtraEditors.MemoExEdit Description2Edit;
        private DevExpress.XtraEditors.TextEdit ProjectCodeEdit;
        private DevExpress.XtraEditors.TextEdit InstallationCodeEdit;
        private DevExpress.XtraEditors.TextEdit LocationCodeEdit;
        private DevExpress.XtraEditors.TextEdit SectionEdit;
        private DevExpress.XtraEditors.TextEdit SubSectionEdit;
        private DevExpress.XtraEditors.LabelControl labelProjectCode;
        private DevExpress.XtraEditors.LabelControl labelInstallationCode;
        private DevExpress.XtraEditors.LabelControl labelLocationCode;
        private DevExpress.XtraEditors.LabelControl labelSection;
        private DevExpress.XtraEditors.LabelControl labelSubSection;
        private DevExpress.XtraEditors.LabelControl labelAutoCADSettings;
        private DevExpress.XtraEditors.LabelControl labelAutoCADESettings;
        private DevExpress.XtraEditors.LabelControl labelControlProjectExcelTemplate;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlGeneral;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.GroupControl groupControlLanguagePreference;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSupportedLanguages;
        private DevExpress.XtraEditors.LabelControl labelControlPreferedLanguage;
        private DevExpress.XtraEditors.GroupControl groupControlTagPreference;
        private DevExpress.XtraEditors.CheckEdit checkEditAutomaticallyGenerateTagId;
        private DevExpress.XtraEditors.LabelControl labelControlAutomaticallyGenerateTagId;
        private DevExpress.XtraEditors.PanelControl panelControlTagStructureFormat;
        private DevExpress.XtraEditors.LabelControl labelControlTagStructureFormat;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTagCodeFormats;
        private DevExpress.XtraEditors.LabelControl labelControlTagCodeFormat;
        private DevExpress.XtraEditors.PanelControl panelControlGeneral;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
    }
}
