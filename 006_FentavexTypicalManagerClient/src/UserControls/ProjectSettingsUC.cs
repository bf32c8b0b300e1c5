/*
 * Shows project settings as several panels, only one visible at a time, and hands the chosen
 * values back through read-only properties. The owner first assigns the delegate fields and
 * handlers, then calls InitData, which fetches each list and current value through those callbacks
 * and loads them into the editors; SetFunction then picks the panel to show. The AutoCAD
 * Electrical checkbox switches which AutoCAD inputs can be edited, and the tag structure grid
 * locks the Active flag of formats already used in the project. DoSaveModifications and
 * GetIsModified only return true, so callers read the results through the Selected… and AutoCad…
 * getters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Client.Utils;
using Localizer = Fentavex.TypicalManager.Client.Properties.Resources;
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class ProjectSettingsUC : EditableBaseUC
    {
        /// <summary>
        /// Callback type that reports whether the project uses AutoCAD Electrical;
        /// GetIsAutoCadElectrical turns a missing handler into false.
        /// </summary>
        internal delegate bool IsAutoCadElectrical();

        internal delegate bool IsAutomaticallyGenerateTagId();

        /// <summary>
        /// Callback type for the AutoCAD drawing property texts; SetAutoCadDrawingProperties writes
        /// a null EditValue when a handler is missing.
        /// </summary>
        internal delegate string OnAutoCadDrawingPropertiesChanged();

        /// <summary>
        /// Callback type that returns a directory path; GetAutoCadProjectDirectory turns a missing
        /// handler into an empty string.
        /// </summary>
        internal delegate string ProjectDirectory();

        /// <summary>
        /// Callback type shared by every file path callback (project file, template, the three
        /// Excel templates); each Get… wrapper turns a missing handler into an empty string.
        /// </summary>
        internal delegate string ProjectFile();
        /// <summary>
        /// These callbacks are read only inside InitData, so they must be assigned before it is
        /// called; one assigned later has no effect until InitData runs again.
        /// </summary>
        internal ItemEventHandler<LocationFormatElectrical> OnGetDefaultElectricalLocationFormat;
        internal ItemEventHandler<LocationFormatLogical> OnGetDefaultLogicalLocationFormat;
        internal ItemEventHandler<LocationFormatScada> OnGetDefaultScadaLocationFormat;
        internal IsAutomaticallyGenerateTagId OnGetAutomaticallyGenerateTagId;
        internal ItemEventHandler<TagCodeFormat> OnGetCurrentTagCodeFormat;
        internal ProjectDirectory OnGetAutoCadProjectDirectory;
        internal ProjectFile OnGetAutoCadProjectFile;
        internal ProjectFile OnGetAutoCadTemplateFile;
        internal ProjectFile OnGetAutoCadExcelTemplateFile;
        internal IsAutoCadElectrical OnGetIsAutoCadElectrical;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadDescription1;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadDescription2;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadDescription3;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadProjectCode;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadInstallationCode;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadLocationCode;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadSection;
        internal OnAutoCadDrawingPropertiesChanged OnGetAutoCadSubSection;
        internal ProjectFile OnGetEPlanP8ExcelTemplateFile;
        internal ProjectFile OnGetSeeElectricalV7ExcelTemplateFile;

        /// <summary>
        /// Rows of the tag structure grid, set by InitializeTagStructureFormats; the grid edits
        /// their Active flags directly, and SelectedTagStructureFormats filters on those flags.
        /// </summary>
        private IList<TagStructureFormatProject> fTagStructureFormatCollection;
        /// <summary>
        /// OpenFileDialog filter strings use the form "description|pattern", so each of these two
        /// offers one file type.
        /// </summary>
        private const string AutoCADProjectFileFilter = "AutoCAD project file (*.wdp)|*.wdp";
        private const string AutoCADTemplateFileFilter = "AutoCAD drawing template (*.dwt)|*.dwt";
        /// <summary>
        /// Language shown when InitData ran; IsLanguageChanged compares the current selection
        /// against it.
        /// </summary>
        private Language fOriginalSelectedLanguage;

        private IProjectSettingsCogineerUC fProjectSettingsCogineerUC;

        /// <summary>
        /// InitializeComponent must run first because SetLabelsBold and SetEvents touch controls
        /// that exist only after it.
        /// </summary>
        public ProjectSettingsUC()
        {
            InitializeComponent();

            SetLabelsBold();
            SetEvents();
        }

        public Language SelectedProjectLanguage
        {
            // Because InitData sets ValueMember to null, EditValue holds the whole list object, so
            // the cast gives the Language itself or null when nothing is selected or the value is
            // another type.
            get { return lookUpEditSupportedLanguages.EditValue as Language; }
        }

        public bool IsLanguageChanged
        {
            // Compares with != against the language captured in InitData; before InitData both
            // sides are normally null and the result is false.
            get { return fOriginalSelectedLanguage != SelectedProjectLanguage; }
        }

        public LocationFormatElectrical SelectedLocationFormatElectrical
        {
            // Same pattern as SelectedProjectLanguage: the lookup holds whole objects, and the
            // Delete button can set the value to null, so callers must accept null here and in the
            // next two getters.
            get { return lookUpEditElectricalLocationFormat.EditValue as LocationFormatElectrical; }
        }
        public LocationFormatLogical SelectedLocationFormatLogical
        {
            get { return lookUpEditLogicalLocationFormat.EditValue as LocationFormatLogical; }
        }
        public LocationFormatScada SelectedScadaLocationFormat
        {
            get { return lookUpEditScadaLocationFormat.EditValue as LocationFormatScada; }
        }

        /// <summary>
        /// Returns the editor text as it stands, so a path picked in the folder dialog carries the
        /// trailing backslash that ButtonEditProjectDirectory_ButtonClick appends.
        /// </summary>
        public string SelectedAutoCadProjectDirectory
        {
            get { return buttonEditAutoCadProjectDirectory.Text; }
        }

        public string SelectedAutoCadProjectFile
        {
            get { return buttonEditAutoCadProjectFile.Text; }
        }

        public string SelectedAutoCadTemplateFile
        {
            get { return buttonEditAutoCadTemplateFile.Text; }
        }

        public string SelectedAutoCadProjectExcelTemplate
        {
            get { return buttonEditAutoCadProjectExcelTemplate.Text; }
        }

        /// <summary>
        /// Tracks the checkbox live; SetButtonEdit keeps the enabled state of the AutoCAD inputs in
        /// step with this value.
        /// </summary>
        public bool SelectedIsAutoCadElectrical
        {
            get { return checkEditAutocadElectrical.Checked; }
        }

        public string SelectedEPlanP8ProjectExcelTemplate
        {
            get { return buttonEditEplanProjectExcelTemplate.Text; }
        }

        public string SelectedSeeElectricalProjectExcelTemplate
        {
            get { return buttonEditSeeElectricalProjectExcelTemplate.Text; }
        }

        public bool AutomaticallyGenerateTagId
        {
            get { return checkEditAutomaticallyGenerateTagId.Checked; }
        }

        public TagCodeFormat SelectedTagCodeFormat
        {
            get { return lookUpEditTagCodeFormats.EditValue as TagCodeFormat; }
        }

        /// <summary>
        /// Deferred query: it reads the Active flags when enumerated, not when the property is
        /// read, and needs InitData to have filled fTagStructureFormatCollection first, because
        /// Where throws on a null source.
        /// </summary>
        public IEnumerable<TagStructureFormat> SelectedTagStructureFormats
        {
            get
            {
                return fTagStructureFormatCollection
                    .Where(x => x.Active)
                    .Select(x => x.TagStructureFormatFormat);
            }
        }

        /// <summary>
        /// Loads every editor in a fixed order: language, tag ID option, tag code formats, tag
        /// structure grid, the three location formats, then the AutoCAD, EPLAN and SEE Electrical
        /// paths. Each lookup gets its DataSource and DisplayMember before its EditValue, so the
        /// chosen object can be found in the list and shown by name.
        /// </summary>
        public void InitData(ILanguage language)
        {
            lookUpEditSupportedLanguages.Properties.DataSource = GetAllProjectLanguages();
            lookUpEditSupportedLanguages.Properties.DisplayMember = nameof(Language.Name);
            lookUpEditSupportedLanguages.Properties.ValueMember = null;
            // Casts to the concrete Language so the value matches the list objects; another
            // ILanguage implementation throws InvalidCastException, while null passes and leaves
            // the lookup empty. The same object is kept as the baseline for IsLanguageChanged.
            lookUpEditSupportedLanguages.EditValue = fOriginalSelectedLanguage = (Language)language;


            checkEditAutomaticallyGenerateTagId.Checked = GetAutomaticallyGenerateTagId();
            lookUpEditTagCodeFormats.Properties.DataSource = GetAllTagCodeFormats();
            lookUpEditTagCodeFormats.Properties.DisplayMember = nameof(TagCodeFormat.Name);
            lookUpEditTagCodeFormats.Properties.ValueMember = null;
            // Null when no handler answers, in which case the lookup shows its NullText.
            lookUpEditTagCodeFormats.EditValue = GetCurrentProjectTagCodeFormat();
            
            // Builds the grid and fills fTagStructureFormatCollection; SelectedTagStructureFormats
            // depends on this having run.
            InitializeTagStructureFormats();


            lookUpEditElectricalLocationFormat.Properties.DataSource = GetAllElectricalLocationFormats();
            lookUpEditElectricalLocationFormat.Properties.DisplayMember = nameof(LocationFormatElectrical.Name);
            lookUpEditElectricalLocationFormat.Properties.ValueMember = null;
            lookUpEditElectricalLocationFormat.EditValue = GetDefaultElectricalLocationFormat();

            lookUpEditLogicalLocationFormat.Properties.DataSource = GetAllLogicalLocationFormats();
            lookUpEditLogicalLocationFormat.Properties.DisplayMember = nameof(LocationFormatLogical.Name);
            lookUpEditLogicalLocationFormat.Properties.ValueMember = null;
            lookUpEditLogicalLocationFormat.EditValue = GetDefaultLogicalLocationFormat();

            lookUpEditScadaLocationFormat.Properties.DataSource = GetAllScadaLocationFormats();
            lookUpEditScadaLocationFormat.Properties.DisplayMember = nameof(LocationFormatScada.Name);
            lookUpEditScadaLocationFormat.Properties.ValueMember = null;
            lookUpEditScadaLocationFormat.EditValue = GetDefaultScadaLocationFormat();

            SetButtonEditAutoCadProjectDirectory(GetAutoCadProjectDirectory());
            SetButtonEditAutoCadProjectFile(GetAutoCadProjectFile());
            SetButtonEditAutoCadTemplateFile(GetAutoCadTemplateFile());
            SetButtonEditAutoCadProjectExcelTemplate(GetAutoCadProjectExcelTemplate());
            // Runs after the path setters, and SetCheckEditIsAutoCadElectrical also calls
            // SetButtonEdit itself, so the enabled state is set even when Checked keeps its value
            // and CheckedChanged does not fire.
            SetCheckEditIsAutoCadElectrical(GetIsAutoCadElectrical());
            // Fills the drawing property fields; their EditValueChanged handlers from SetEvents
            // then refresh the information markers through ValidateFieldValue.
            SetAutoCadDrawingProperties();

            SetButtonEditEPlanProjectExcelTemplate(GetEPlanP8ProjectExcelTemplate());
            SetButtonEditSeeElectricalProjectExcelTemplate(GetSeeElectricalV7ProjectExcelTemplate());
        }

        /// <summary>
        /// Maps a settings area to the control that shows it. Electrical_ElectricalDesigner and
        /// unknown values change nothing, so whichever control was visible stays visible.
        /// </summary>
        public void SetFunction(ProjectSettingFunctions function)
        {
            switch (function)
            {
                case ProjectSettingFunctions.General:
                    ShowSettingsControl(xtraTabControlGeneral);
                    break;

                case ProjectSettingFunctions.Electrical:
                    ShowSettingsControl(panelControlElectricalSettings);
                    break;

                case ProjectSettingFunctions.Electrical_EplanP8EecOne:
                    ShowSettingsControl(xtraTabControlEplan);
                    break;

                case ProjectSettingFunctions.Electrical_EplanCogineerEBuild:
                    // Needs AddCogineerControl to have been called first; otherwise
                    // fProjectSettingsCogineerUC is null and this line throws.
                    ShowSettingsControl(fProjectSettingsCogineerUC.GetControl());
                    break;

                case ProjectSettingFunctions.Electrical_ElectricalDesigner:
                    break;

                case ProjectSettingFunctions.Electrical_AutoCAD:
                    ShowSettingsControl(xtraTabControlAutoCad);
                    break;

                case ProjectSettingFunctions.Electrical_SeeElectrical:
                    ShowSettingsControl(xtraTabControlSeeElectrical);
                    break;
                case ProjectSettingFunctions.Logical:
                    ShowSettingsControl(panelControlLogicalSettings);
                    break;
                case ProjectSettingFunctions.Scada:
                    ShowSettingsControl(panelControlScadaSettings);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The control is added to this control's own Controls, so ShowSettingsControl hides it
        /// along with the built-in panels when another area is chosen.
        /// </summary>
        public void AddCogineerControl(IProjectSettingsCogineerUC projectSettingsCogineerUC)
        {
            fProjectSettingsCogineerUC = projectSettingsCogineerUC;
            Controls.Add(fProjectSettingsCogineerUC.GetControl());
        }

        /// <summary>
        /// Each field gets the handler's string, or null when no handler is set, which clears the
        /// editor.
        /// </summary>
        private void SetAutoCadDrawingProperties()
        {
            Description1Edit.EditValue = OnGetAutoCadDescription1?.Invoke();
            Description2Edit.EditValue = OnGetAutoCadDescription2?.Invoke();
            Description3Edit.EditValue = OnGetAutoCadDescription3?.Invoke();
            ProjectCodeEdit.EditValue = OnGetAutoCadProjectCode?.Invoke();
            InstallationCodeEdit.EditValue = OnGetAutoCadInstallationCode?.Invoke();
            LocationCodeEdit.EditValue = OnGetAutoCadLocationCode?.Invoke();
            SectionEdit.EditValue = OnGetAutoCadSection?.Invoke();
            SubSectionEdit.EditValue = OnGetAutoCadSubSection?.Invoke();
        }

        /// <summary>
        /// The five text edits buffer EditValueChanged for 300 ms, so their checks run after typing
        /// pauses; the three memo edits have no such setting and check on each change.
        /// </summary>
        private void SetEvents()
        {
            Description1Edit.EditValueChanged += ValidateFieldValue;
            Description2Edit.EditValueChanged += ValidateFieldValue;
            Description3Edit.EditValueChanged += ValidateFieldValue;
            ProjectCodeEdit.EditValueChanged += ValidateFieldValue;
            InstallationCodeEdit.EditValueChanged += ValidateFieldValue;
            LocationCodeEdit.EditValueChanged += ValidateFieldValue;
            SectionEdit.EditValueChanged += ValidateFieldValue;
            SubSectionEdit.EditValueChanged += ValidateFieldValue;
        }

        /// <summary>
        /// Reads Text from a MemoExEdit or TextEdit by exact type; any other sender type fails the
        /// TextEdit cast. After RemoveWhiteSpaces, an empty result clears the marker, and any other
        /// text is set as the marker message with Information type. For example, typing "A 1" in
        /// SectionEdit shows an information marker whose message is that text after
        /// RemoveWhiteSpaces.
        /// </summary>
        private void ValidateFieldValue(object sender, System.EventArgs e)
        {
            var text = (sender.GetType() == typeof(MemoExEdit) ? ((MemoExEdit)sender).Text : ((TextEdit)sender).Text).RemoveWhiteSpaces();
            dxErrorProvider.SetError((Control)sender, text, 
                text == string.Empty ? DevExpress.XtraEditors.DXErrorProvider.ErrorType.None : DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);
        }

        /// <summary>
        /// Hides every direct child, including a Cogineer control added later, then shows and fills
        /// the chosen one; all panels share the same area, so exactly one is visible after each
        /// call.
        /// </summary>
        private void ShowSettingsControl(Control control)
        {
            foreach (Control c in Controls)
            {
                c.Visible = false;
            }
            control.Visible = true;
            control.Dock = DockStyle.Fill;
        }

        private string GetAutoCadTemplateFile()
        {
            // The null-coalescing fallback keeps the editors at an empty string instead of null
            // when the owner gives no path; the wrappers below follow the same rule.
            return OnGetAutoCadTemplateFile?.Invoke() ?? string.Empty;
        }

        private string GetAutoCadProjectFile()
        {
            return OnGetAutoCadProjectFile?.Invoke() ?? string.Empty;
        }

        private string GetAutoCadProjectExcelTemplate()
        {
            return OnGetAutoCadExcelTemplateFile?.Invoke() ?? string.Empty;
        }

        private string GetAutoCadProjectDirectory()
        {
            return OnGetAutoCadProjectDirectory?.Invoke() ?? string.Empty;
        }

        private bool GetIsAutoCadElectrical()
        {
            return OnGetIsAutoCadElectrical?.Invoke() ?? false;
        }

        private string GetEPlanP8ProjectExcelTemplate()
        {
            return OnGetEPlanP8ExcelTemplateFile?.Invoke() ?? string.Empty;
        }

        private string GetSeeElectricalV7ProjectExcelTemplate()
        {
            return OnGetSeeElectricalV7ExcelTemplateFile?.Invoke() ?? string.Empty;
        }

        /// <summary>
        /// Raises the handler with an empty argument object and returns whatever collection the
        /// handler put in it; the other GetAll… methods below work the same way.
        /// </summary>
        private IList<ILanguage> GetAllProjectLanguages()
        {
            var languages = new CollectionItemEventArgs<ILanguage>();

            OnGetAllProjectLanguages?.Invoke(this, languages);

            return languages.Collection;
        }

        private IList<TagCodeFormat> GetAllTagCodeFormats()
        {
            var tagCodeFormat = new CollectionItemEventArgs<TagCodeFormat>();

            OnGetAllTagCodeFormats?.Invoke(this, tagCodeFormat);

            return tagCodeFormat.Collection;
        }

        private bool GetAutomaticallyGenerateTagId()
        {
            return OnGetAutomaticallyGenerateTagId?.Invoke() ?? false;
        }

        /// <summary>
        /// The Item stays at its default unless a handler sets it, so a missing handler leaves the
        /// tag code format lookup empty; the GetDefault… methods below follow the same pattern.
        /// </summary>
        private TagCodeFormat GetCurrentProjectTagCodeFormat()
        {
            var currentProjectTagCodeFormat = new ItemEventArgs<TagCodeFormat>();

            OnGetCurrentTagCodeFormat?.Invoke(this, currentProjectTagCodeFormat);

            return currentProjectTagCodeFormat.Item;
        }

        private IList<LocationFormatElectrical> GetAllElectricalLocationFormats()
        {
            var locationFormat = new CollectionItemEventArgs<LocationFormatElectrical>();

            OnGetAllElectricalLocationFormats?.Invoke(this, locationFormat);

            return locationFormat.Collection;
        }

        private LocationFormatElectrical GetDefaultElectricalLocationFormat()
        {
            var defaultLocationFormat = new ItemEventArgs<LocationFormatElectrical>();

            OnGetDefaultElectricalLocationFormat?.Invoke(this, defaultLocationFormat);

            return defaultLocationFormat.Item;
        }
        private IList<LocationFormatLogical> GetAllLogicalLocationFormats()
        {
            var locationFormat = new CollectionItemEventArgs<LocationFormatLogical>();

            OnGetAllLogicalLocationFormats?.Invoke(this, locationFormat);

            return locationFormat.Collection;
        }

        private LocationFormatLogical GetDefaultLogicalLocationFormat()
        {
            var defaultLocationFormat = new ItemEventArgs<LocationFormatLogical>();

            OnGetDefaultLogicalLocationFormat?.Invoke(this, defaultLocationFormat);

            return defaultLocationFormat.Item;
        }

        private IList<LocationFormatScada> GetAllScadaLocationFormats()
        {
            var locationFormat = new CollectionItemEventArgs<LocationFormatScada>();

            OnGetAllScadaLocationFormats?.Invoke(this, locationFormat);

            return locationFormat.Collection;
        }

        private LocationFormatScada GetDefaultScadaLocationFormat()
        {
            var defaultLocationFormat = new ItemEventArgs<LocationFormatScada>();

            OnGetDefaultScadaLocationFormat?.Invoke(this, defaultLocationFormat);

            return defaultLocationFormat.Item;
        }

        /// <summary>
        /// Appends a backslash to the picked folder, so "C:\Proj" becomes "C:\Proj\"; Cancel leaves
        /// the current text alone.
        /// </summary>
        private void ButtonEditProjectDirectory_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetButtonEditAutoCadProjectDirectory(folderBrowserDialog.SelectedPath + "\\");
            }
        }

        private void ButtonEditAutoCadProjectFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The file dialog is shared by every file picker, so each handler sets its own filter
            // and clears FileName first; without this, the previous picker's filter and file name
            // would carry over.
            openFileDialog.Filter = AutoCADProjectFileFilter;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetButtonEditAutoCadProjectFile(openFileDialog.FileName);
            }
        }

        private void ButtonEditAutoCadTemplateFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            openFileDialog.Filter = AutoCADTemplateFileFilter;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetButtonEditAutoCadTemplateFile(openFileDialog.FileName);
            }
        }

        private void ButtonEditAutoCadProjectExcelTemplate_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The three Excel pickers use the same filter: one entry covering both .xlsx and
            // .xlsm, then one entry per extension.
            openFileDialog.Filter = "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetButtonEditAutoCadProjectExcelTemplate(openFileDialog.FileName);
            }
        }

        private void ButtonEditEPlanProjectExcelTemplate_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            openFileDialog.Filter = "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetButtonEditEPlanProjectExcelTemplate(openFileDialog.FileName);
            }
        }

        private void ButtonEditSeeElectricalProjectExcelTemplate_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            openFileDialog.Filter = "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetButtonEditSeeElectricalProjectExcelTemplate(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Text holds the value and ToolTip repeats it, so a long path that is cut off in the box
        /// can still be read on hover; the setters below do the same.
        /// </summary>
        private void SetButtonEditAutoCadProjectDirectory(string text)
        {
            buttonEditAutoCadProjectDirectory.Text = text;
            buttonEditAutoCadProjectDirectory.ToolTip = text;
        }

        private void SetButtonEditAutoCadProjectFile(string text)
        {
            buttonEditAutoCadProjectFile.Text = text;
            buttonEditAutoCadProjectFile.ToolTip = text;
        }

        private void SetButtonEditAutoCadTemplateFile(string text)
        {
            buttonEditAutoCadTemplateFile.Text = text;
            buttonEditAutoCadTemplateFile.ToolTip = text;
        }

        private void SetButtonEditAutoCadProjectExcelTemplate(string text)
        {
            buttonEditAutoCadProjectExcelTemplate.Text = text;
            buttonEditAutoCadProjectExcelTemplate.ToolTip = text;
        }

        /// <summary>
        /// Calls SetButtonEdit directly as well as setting Checked, since setting Checked to its
        /// current value may not raise CheckedChanged.
        /// </summary>
        private void SetCheckEditIsAutoCadElectrical(bool value)
        {
            checkEditAutocadElectrical.Checked = value;
            SetButtonEdit(value);
        }

        private void SetButtonEditEPlanProjectExcelTemplate(string text)
        {
            buttonEditEplanProjectExcelTemplate.Text = text;
            buttonEditEplanProjectExcelTemplate.ToolTip = text;
        }

        private void SetButtonEditSeeElectricalProjectExcelTemplate(string text)
        {
            buttonEditSeeElectricalProjectExcelTemplate.Text = text;
            buttonEditSeeElectricalProjectExcelTemplate.ToolTip = text;
        }

        /// <summary>
        /// The control stores nothing itself; it only reports success, and its values are reached
        /// through the public getters.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            return true;
        }

        /// <summary>
        /// Reports the settings as modified every time, whatever the user changed.
        /// </summary>
        protected override bool GetIsModified()
        {
            return true;
        }

        /// <summary>
        /// Wired in the designer; keeps the enabled state in step when the user toggles the box.
        /// </summary>
        private void CheckEditAutoCadElectrical_CheckedChanged(object sender, System.EventArgs e)
        {
            var edit = (CheckEdit)sender;
            SetButtonEdit(edit.Checked);
        }

        /// <summary>
        /// With true, the project file, template and drawing property fields are enabled and the
        /// project directory is disabled; with false it is the other way round, so those two groups
        /// are never editable together. The AutoCAD Excel template picker is not touched and stays
        /// enabled.
        /// </summary>
        private void SetButtonEdit(bool value)
        {
            buttonEditAutoCadProjectFile.Enabled = value;
            buttonEditAutoCadTemplateFile.Enabled = value;
            Description1Edit.Enabled = value;
            Description2Edit.Enabled = value;
            Description3Edit.Enabled = value;
            ProjectCodeEdit.Enabled = value;
            InstallationCodeEdit.Enabled = value;
            LocationCodeEdit.Enabled = value;
            SectionEdit.Enabled = value;
            SubSectionEdit.Enabled = value;
            buttonEditAutoCadProjectDirectory.Enabled = !value;
        }

        /// <summary>
        /// These getters return the raw editor text, not the whitespace-stripped text used for the
        /// information markers.
        /// </summary>
        public string AutoCadDescription1 { get { return Description1Edit.Text; } }

        public string AutoCadDescription2 { get { return Description2Edit.Text; } }

        public string AutoCadDescription3 { get { return Description3Edit.Text; } }

        public string AutoCadProjectCode { get { return ProjectCodeEdit.Text; } }

        public string AutoCadInstallationCode { get { return InstallationCodeEdit.Text; } }

        public string AutoCadLocationCode { get { return LocationCodeEdit.Text; } }

        public string AutoCadSection { get { return SectionEdit.Text; } }

        public string AutoCadSubSection { get { return SubSectionEdit.Text; } }

        /// <summary>
        /// Shared by the location format and tag code format lookups; only the button of kind
        /// Delete clears the value, and other buttons are left to the lookup's default handling.
        /// </summary>
        private void LookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                NullifyOrGetDefaultEditValue(sender as LookUpEdit);
        }

        /// <summary>
        /// Ignores a sender that is not a LookUpEdit; otherwise sets the value to null, so the
        /// lookup shows its NullText and the matching Selected… getter returns null.
        /// </summary>
        private void NullifyOrGetDefaultEditValue(LookUpEdit lookUpEdit)
        {
            if (lookUpEdit == null)
                return;

            lookUpEdit.EditValue = null;
        }

        /// <summary>
        /// Creates a grid with its copy, create, export, import and delete buttons hidden, so rows
        /// can only be edited, not added or removed. It docks the grid into the tag structure
        /// panel, hooks the style and editor events before Configure binds the data, and keeps the
        /// same list in fTagStructureFormatCollection so edits to Active reach
        /// SelectedTagStructureFormats.
        /// </summary>
        private void InitializeTagStructureFormats()
        {
            BaseGridUC TagStructureFormatUC = new BaseGridUC(GuiView.Project, DragDropMode.None) {
                ShowCopyingButton = false,
                ShowCreateNewButton = false,
                ShowExportExcelButton = false,
                ShowImportExportButton = false,
                ShowDeletingButton = false
            };

            panelControlTagStructureFormat.Controls.Add(TagStructureFormatUC);
            TagStructureFormatUC.Dock = DockStyle.Fill;
            TagStructureFormatUC.RowCellSetStyleEvent += TagStructureFormatUC_RowCellSetStyleEvent;
            TagStructureFormatUC.BeforeShowingGridEditor += TagStructureFormatUC_BeforeShowingGridEditor;

            fTagStructureFormatCollection = GetTagFormatDataSource();
            TagStructureFormatUC.GridController.Configure(fTagStructureFormatCollection, GetTagStructureFormatDisplayFields());
        }

        /// <summary>
        /// Makes the Active cell read-only for rows whose format is already used in the project, so
        /// such a format cannot be switched off here; other columns and unused rows are not
        /// affected.
        /// </summary>
        private void TagStructureFormatUC_BeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }
            if (e.Column.FieldName == nameof(TagStructureFormatProject.Active))
            {
                var tsfp = gridView.GetRow(e.RowHandle) as TagStructureFormatProject;
                if (tsfp != null && tsfp.IsUsedInProject)
                {
                    e.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Gives the same locked Active cells the disabled background colour, so the read-only rule
        /// from TagStructureFormatUC_BeforeShowingGridEditor is visible to the user.
        /// </summary>
        private void TagStructureFormatUC_RowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }
            if (e.Column.FieldName == nameof(TagStructureFormatProject.Active))
            {
                var tsfp = gridView.GetRow(e.RowHandle) as TagStructureFormatProject;
                if (tsfp != null && tsfp.IsUsedInProject)
                {
                    e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                }
            }
        }

        /// <summary>
        /// Returns the collection supplied by the handler; the grid binds to this same list, so its
        /// rows are the objects that SelectedTagStructureFormats later filters.
        /// </summary>
        private IList<TagStructureFormatProject> GetTagFormatDataSource()
        {
            var tagFormats = new CollectionItemEventArgs<TagStructureFormatProject>();

            OnGetTagStructureFormatsDataSource?.Invoke(this, tagFormats);

            return tagFormats.Collection;
        }

        /// <summary>
        /// Column captions come from the localized resources; the SequenceNumber column has an
        /// ascending sort order, so rows appear in sequence number order.
        /// </summary>
        private List<GridField> GetTagStructureFormatDisplayFields()
        {
            var activeName = Localizer.GetString("Gridheader_Active");
            var tagStructureName = Localizer.GetString("Gridheader_TagStructure");
            var separatorsName = Localizer.GetString("Gridheader_Separators");
            var nameName = Localizer.GetString("Gridheader_Name");
            var sequenceNumberName = Localizer.GetString("Gridheader_SequenceNumber");

            return new List<GridField>
            {
                new GridField(typeof(bool), nameof(TagStructureFormatProject.Active), activeName, false),
                new GridField(typeof(string), nameof(TagStructureFormatProject.Name), nameName, true),
                new GridField(typeof(string), nameof(TagStructureFormatProject.TagStructure), tagStructureName, true),
                new GridField(typeof(string), nameof(TagStructureFormatProject.Separators), separatorsName, true),
                new GridField(typeof(int), nameof(TagStructureFormatProject.SequenceNumber), sequenceNumberName, true,
                                                                                                    DevExpress.Data.ColumnSortOrder.Ascending,
                                                                                                    false)
            };
        }

        /// <summary>
        /// Gives the two AutoCAD section labels the title font.
        /// </summary>
        private void SetLabelsBold()
        {
            GuiSupport.SetFontToTitleFont(labelAutoCADSettings, false);
            GuiSupport.SetFontToTitleFont(labelAutoCADESettings, false);
        }
    }
}
