/*
 * Collects the criteria for importing electrical typicals: a manufacturer plugin setting picked
 * from a lookup, one or more files picked in a multi-select file dialog, a group, a subgroup and
 * an enabled flag. The host attaches three events. OnSelectManufacturer hears each lookup change,
 * OnValidateFileExtension judges each chosen file's extension against the selected plugin, and
 * Import receives the bundled ImportTypicalData once OK passes validation. GetData must be called
 * to fill the lookup, and SetImportDirectory and SetFileTypeFilter configure the file dialog
 * before its button is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.DevExpressComponent.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class TypicalElectricalImportCriteriaForm: BaseOKCancelForm
    {
        /// <summary>
        /// Bound as the lookup's data source by GetManufacturers, so each lookup row is one of
        /// these settings.
        /// </summary>
        private readonly IEnumerable<IPluginModuleSetting> fPluginModuleSettings;
        /// <summary>
        /// Full paths from the last file dialog closed with OK; null until then, and both checked
        /// by ValidateFileTypes and handed to ImportTypicalData.
        /// </summary>
        private List<string> fFileNames;
        /// <summary>
        /// Written directly by the file button handler, which bypasses the property setter, so
        /// choosing files does not change InitialDirectory.
        /// </summary>
        private string fSelectedPath = string.Empty;
        private readonly string fSelectedManufacturer;

        private IContainer components;
        private FentavexTableLayoutPanel tableLayoutPanel2;
        private LookUpEdit lookUpEditManufacturer;
        private TextEdit textEditSubGroup;
        private TextEdit textEditGroup;
        private ButtonEdit buttonEditFileName;
        private CheckEdit checkEditEnabled;
        private LabelControl labelControlManufacturer;
        private LabelControl labelControlFile;
        private LabelControl labelControlGroup;
        private LabelControl labelControlSubGroup;
        private LabelControl labelControlEnabled;

        /// <summary>
        /// Only focuses the lookup here; the manufacturer list is loaded later, when the caller
        /// invokes GetData.
        /// </summary>
        public TypicalElectricalImportCriteriaForm(string selectedManufacturer, IEnumerable<IPluginModuleSetting> pluginModuleSettings) : base(TmForms.TypicalElectricalImportCriteriaForm)
        {
            InitializeComponent();
            fSelectedManufacturer = selectedManufacturer;
            fPluginModuleSettings = pluginModuleSettings;
            InitDisplay();
        }

        internal event ImportElectricalTypical Import;
        internal event SelectManufacturer OnSelectManufacturer;
        internal event ValidateFileExtension OnValidateFileExtension;

        /// <summary>
        /// A new value also becomes the file dialog's starting directory; assigning the current
        /// value changes nothing.
        /// </summary>
        public string SelectedImportPath
        {
            get => fSelectedPath;
            set
            {
                if (value == fSelectedPath) { return; }
                fSelectedPath = value;
                SetImportDirectory(fSelectedPath);
            }
        }

        /// <summary>
        /// Assigned only in the lookup's change handler, and only while OnSelectManufacturer has a
        /// subscriber; otherwise it stays null and is passed as null to OnValidateFileExtension.
        /// </summary>
        public PluginModuleSetting SelectedPlugin { get; private set; }

        private string InitialDirectory { get; set; }

        private string FileFilter { get; set; }

        public void SetImportDirectory(string initialDirectory)
        {
            InitialDirectory = initialDirectory;
        }

        public void SetFileTypeFilter(string filter)
        {
            FileFilter = filter;
        }

        public void GetData()
        {
            InitData();
        }

        private void InitData()
        {
            GetManufacturers();
        }

        private void InitDisplay()
        {
            lookUpEditManufacturer.Select();
            lookUpEditManufacturer.Focus();
        }

        /// <summary>
        /// ValueMember is cleared so EditValue holds the setting object itself, which the change
        /// and display handlers cast back. The preselected row is the one whose Name equals the
        /// requested manufacturer, else the first: with settings A and B, "B" selects B and "C"
        /// selects A.
        /// </summary>
        private void GetManufacturers()
        {
            lookUpEditManufacturer.Properties.DataSource = fPluginModuleSettings;
            lookUpEditManufacturer.Properties.ValueMember = null;
            if (fPluginModuleSettings.IsNullOrEmpty()) { return; }
            lookUpEditManufacturer.EditValue = fPluginModuleSettings.FirstOrDefault(x => x.Name == fSelectedManufacturer) ?? fPluginModuleSettings.First();
        }

        private void ButtonEditFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            BusinessServices.Data.CancelIsolatedChanges();
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = FileFilter;
                openFileDialog.FilterIndex = 1;
                openFileDialog.InitialDirectory = InitialDirectory;
                // Cancelling keeps the earlier file list and text.
                if (openFileDialog.ShowDialog() != DialogResult.OK) { return; }
                fFileNames = new List<string>(openFileDialog.FileNames);
                // For C:\a\x.csv and C:\a\y.csv the box shows "x.csv" "y.csv" with each name
                // quoted and a trailing space.
                buttonEditFileName.Text = ExtractFileNamesFromArray(openFileDialog.FileNames);
                fSelectedPath = GetFileDirectory(fFileNames);
            }
        }

        private static string ExtractFileNamesFromArray(IEnumerable<string> fileNames)
        {
            var sb = new StringBuilder();
            foreach (var fileName in fileNames)
            {
                sb.Append("\"" + Path.GetFileName(fileName) + "\" ");
            }
            return sb.ToString();
        }

        private static string GetFileDirectory(IReadOnlyList<string> fileNames)
        {
            // Only the first file's directory is kept; an empty list gives an empty string.
            return fileNames.Count > 0 ? Path.GetDirectoryName(fileNames[0]) : string.Empty;
        }

        private bool ValidateInput()
        {
            var message = string.Empty;

            var errorInfo = new ErrorInfo();
            dxErrorProviderBase.ClearErrors();
            // The three messages are concatenated and any non-empty result means failure. Both
            // file checks target the same control, so a file-type error replaces a required-field
            // error there.
            message += ValidateRequiredField(lookUpEditManufacturer.EditValue, lookUpEditManufacturer, errorInfo)
                       + ValidateRequiredField(buttonEditFileName.Text, buttonEditFileName, errorInfo)
                       + ValidateFileTypes(fFileNames, buttonEditFileName, errorInfo);
            return message.IsNullOrEmpty();
        }

        private string ValidateRequiredField(object value, Control control, ErrorInfo errorInfo)
        {
            // A value whose text is empty counts as missing, so an empty file box fails.
            if (value != null && !value.ToString().IsNullOrEmpty()) { return string.Empty; }
            errorInfo.ErrorText = Properties.Resources.GetString("Input_RequiredField");
            dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
            return errorInfo.ErrorText;
        }

        private string ValidateFileTypes(IReadOnlyCollection<string> fileNames, Control control, ErrorInfo errorInfo)
        {
            // With no files chosen there is nothing to check here; the required-field check on the
            // file box reports that case.
            if (fileNames == null || fileNames.IsNullOrEmpty()) { return string.Empty; }
            if (fileNames.All(fileName => ValidExtension(Path.GetExtension(fileName)))) { return string.Empty; }
            errorInfo.ErrorText = Properties.Resources.GetString("Error_Invalid_FileType");
            dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
            return errorInfo.ErrorText;
        }

        private bool ValidExtension(string extension)
        {
            // The leading dot is stripped, so ".csv" is passed as "csv" and a file without an
            // extension as an empty string. With no subscriber the result is false, so every file
            // is rejected.
            return OnValidateFileExtension != null && OnValidateFileExtension.Invoke(string.IsNullOrEmpty(extension) ? string.Empty : extension.Substring(1), SelectedPlugin);
        }

        private void ShowError(string message)
        {
            FormDialog.ShowErrorDialog(message);
            // Resetting DialogResult to None means the OK click does not close the form with an OK
            // result.
            DialogResult = DialogResult.None;
        }

        private void LookUpEditManufacturer_Properties_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if(!(sender is LookUpEdit control)) { return; }
            // If the edit value is not a row of the data source, the default text is left
            // unchanged.
            if (!(control.Properties.GetDataSourceRowByKeyValue(control.EditValue) is PluginModuleSetting setting)) { return; }
            e.DisplayText = setting.Name;
        }

        private void LookUpEditManufacturer_EditValueChanged(object sender, EventArgs e)
        {
            // Without a subscriber the handler returns before SelectedPlugin is updated.
            if(OnSelectManufacturer == null) { return; }
            if (!(sender is LookUpEdit control)) { return; }
            SelectedPlugin = control.EditValue as PluginModuleSetting;
            OnSelectManufacturer.Invoke(SelectedPlugin);
        }

        protected override void ButtonOKClick()
        {
            if (ValidateInput())
            {
                // The plugin is read from the lookup's EditValue rather than SelectedPlugin, so it
                // is set even when OnSelectManufacturer has no subscriber.
                var importData = new ImportTypicalData(lookUpEditManufacturer.EditValue as PluginModuleSetting, fFileNames, textEditGroup.Text, textEditSubGroup.Text, checkEditEnabled.Checked);
                Import?.Invoke(importData);
                return;
            }
            // Field-level errors are already marked by the error provider; this adds one general
            // dialog.
            ShowError(Properties.Resources.GetString("Input_ValueIsInvalid"));
        }

        protected override void ButtonCancelClick()
        {
            BusinessServices.Data.CancelIsolatedChanges();
            Close();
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
            components = new Container();
            var resources = new ComponentResourceManager(typeof(TypicalElectricalImportCriteriaForm));
            tableLayoutPanel2 = new FentavexTableLayoutPanel(components);
            textEditSubGroup = new TextEdit();
            textEditGroup = new TextEdit();
            buttonEditFileName = new ButtonEdit();
            checkEditEnabled = new CheckEdit();
            labelControlManufacturer = new LabelControl();
            labelControlFile = new LabelControl();
            labelControlGroup = new LabelControl();
            labelControlSubGroup = new LabelControl();
            labelControlEnabled = new LabelControl();
            lookUpEditManufacturer = new LookUpEdit();
            ((ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            ((ISupportInitialize)ribbon).BeginInit();
            ((ISupportInitialize)clientPanel).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)dxErrorProviderBase).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)textEditSubGroup.Properties).BeginInit();
            ((ISupportInitialize)textEditGroup.Properties).BeginInit();
            ((ISupportInitialize)buttonEditFileName.Properties).BeginInit();
            ((ISupportInitialize)checkEditEnabled.Properties).BeginInit();
            ((ISupportInitialize)lookUpEditManufacturer.Properties).BeginInit();
            SuspendLayout();
            //
            // panelControlContent
            //
            panelControlContent.Controls.Add(tableLayoutPanel2);
            panelControlContent.Size = new Size(467, 169);
            //
            // panelControlButtons
            //
            panelControlButtons.Location = new Point(0, 169);
            panelControlButtons.Size = new Size(467, 28);
            //
            // ribbon
            //
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            ribbon.SearchEditItem.EditWidth = 150;
            ribbon.SearchEditItem.Id = -5000;
            ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            ribbon.Size = new Size(467, 58);
            ribbon.Toolbar.ShowCustomizeItem = false;
            //
            // clientPanel
            //
            clientPanel.Appearance.BackColor = Color.Transparent;
            clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            clientPanel.Appearance.Options.UseBackColor = true;
            clientPanel.Size = new Size(467, 197);
            //
            // ribbonStatusBar
            //
            ribbonStatusBar.Location = new Point(0, 255);
            ribbonStatusBar.Size = new Size(467, 24);
            //
            // tableLayoutPanel2
            //
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(textEditSubGroup, 3, 4);
            tableLayoutPanel2.Controls.Add(textEditGroup, 3, 3);
            tableLayoutPanel2.Controls.Add(buttonEditFileName, 3, 2);
            tableLayoutPanel2.Controls.Add(checkEditEnabled, 3, 5);
            tableLayoutPanel2.Controls.Add(labelControlManufacturer, 1, 1);
            tableLayoutPanel2.Controls.Add(labelControlFile, 1, 2);
            tableLayoutPanel2.Controls.Add(labelControlGroup, 1, 3);
            tableLayoutPanel2.Controls.Add(labelControlSubGroup, 1, 4);
            tableLayoutPanel2.Controls.Add(labelControlEnabled, 1, 5);
            tableLayoutPanel2.Controls.Add(lookUpEditManufacturer, 3, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 7;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new Size(467, 169);
            tableLayoutPanel2.TabIndex = 1;
            //
            // textEditSubGroup
            //
            textEditSubGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEditSubGroup.Location = new Point(105, 101);
            textEditSubGroup.Name = "textEditSubGroup";
            textEditSubGroup.Size = new Size(339, 20);
            textEditSubGroup.TabIndex = 4;
            //
            // textEditGroup
            //
            textEditGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEditGroup.Location = new Point(105, 71);
            textEditGroup.Name = "textEditGroup";
            textEditGroup.Size = new Size(339, 20);
            textEditGroup.TabIndex = 3;
            //
            // buttonEditFileName
            //
            buttonEditFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEditFileName.Location = new Point(105, 41);
            buttonEditFileName.Name = "buttonEditFileName";
            buttonEditFileName.Properties.Buttons.AddRange(new[] { new EditorButton() });
            buttonEditFileName.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            buttonEditFileName.Size = new Size(339, 20);
            buttonEditFileName.TabIndex = 1;
            buttonEditFileName.ButtonClick += ButtonEditFile_ButtonClick;
            //
            // checkEditEnabled
            //
            checkEditEnabled.EditValue = true;
            checkEditEnabled.Location = new Point(105, 131);
            checkEditEnabled.Name = "checkEditEnabled";
            checkEditEnabled.Properties.Caption = "";
            checkEditEnabled.Size = new Size(21, 20);
            checkEditEnabled.TabIndex = 5;
            //
            // labelControlManufacturer
            //
            labelControlManufacturer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlManufacturer.Location = new Point(23, 11);
            labelControlManufacturer.Name = "labelControlManufacturer";
            labelControlManufacturer.Size = new Size(65, 13);
            labelControlManufacturer.TabIndex = 2;
            labelControlManufacturer.Text = "Manufacturer";
            //
            // labelControlFile
            //
            labelControlFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlFile.Location = new Point(59, 41);
            labelControlFile.Name = "labelControlFile";
            labelControlFile.Size = new Size(29, 13);
            labelControlFile.TabIndex = 3;
            labelControlFile.Text = "File(s)";
            //
            // labelControlGroup
            //
            labelControlGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlGroup.Location = new Point(59, 71);
            labelControlGroup.Name = "labelControlGroup";
            labelControlGroup.Size = new Size(29, 13);
            labelControlGroup.TabIndex = 4;
            labelControlGroup.Text = "Group";
            //
            // labelControlSubGroup
            //
            labelControlSubGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlSubGroup.Location = new Point(42, 101);
            labelControlSubGroup.Name = "labelControlSubGroup";
            labelControlSubGroup.Size = new Size(46, 13);
            labelControlSubGroup.TabIndex = 5;
            labelControlSubGroup.Text = "Subgroup";
            //
            // labelControlEnabled
            //
            labelControlEnabled.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlEnabled.Location = new Point(50, 131);
            labelControlEnabled.Name = "labelControlEnabled";
            labelControlEnabled.Size = new Size(38, 13);
            labelControlEnabled.TabIndex = 12;
            labelControlEnabled.Text = "Enabled";
            //
            // lookUpEditManufacturer
            //
            lookUpEditManufacturer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditManufacturer.Location = new Point(105, 11);
            lookUpEditManufacturer.Name = "lookUpEditManufacturer";
            lookUpEditManufacturer.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditManufacturer.Properties.Columns.AddRange(new[]
            {
                new LookUpColumnInfo("Name", "Manufacturer", 20, FormatType.None, "", true, HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DefaultBoolean.Default)
            });
            lookUpEditManufacturer.Properties.NullText = "";
            lookUpEditManufacturer.Properties.CustomDisplayText += LookUpEditManufacturer_Properties_CustomDisplayText;
            lookUpEditManufacturer.Size = new Size(339, 20);
            lookUpEditManufacturer.TabIndex = 0;
            lookUpEditManufacturer.EditValueChanged += LookUpEditManufacturer_EditValueChanged;
            //
            // TypicalElectricalImportCriteriaForm
            //
            Caption = "Import Electrical Typical criteria";
            ClientSize = new Size(467, 279);
            IconOptions.Icon = (Icon)resources.GetObject("TypicalElectricalImportCriteriaForm.IconOptions.Icon");
            IconOptions.Image = (Image)resources.GetObject("TypicalElectricalImportCriteriaForm.IconOptions.Image");
            MaximumSize = new Size(1080, 280);
            MinimumSize = new Size(322, 280);
            Name = "TypicalElectricalImportCriteriaForm";
            Text = "Import Electrical Typical criteria";
            ((ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            ((ISupportInitialize)panelControlButtons).EndInit();
            ((ISupportInitialize)ribbon).EndInit();
            ((ISupportInitialize)clientPanel).EndInit();
            clientPanel.ResumeLayout(false);
            clientPanel.PerformLayout();
            ((ISupportInitialize)dxErrorProviderBase).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)textEditSubGroup.Properties).EndInit();
            ((ISupportInitialize)textEditGroup.Properties).EndInit();
            ((ISupportInitialize)buttonEditFileName.Properties).EndInit();
            ((ISupportInitialize)checkEditEnabled.Properties).EndInit();
            ((ISupportInitialize)lookUpEditManufacturer.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        internal delegate void ImportElectricalTypical(ImportTypicalData importData);

        internal delegate void SelectManufacturer(PluginModuleSetting setting);

        /// <summary>
        /// Receives the extension without its dot, plus the plugin selected at the time, and
        /// returns whether the file may be imported.
        /// </summary>
        internal delegate bool ValidateFileExtension(string extension, PluginModuleSetting selectedPlugin);
    }
}
