/*
 * Collects import criteria for typical documents: one or more files picked through a multi-select
 * dialog, a group, a subgroup and an enabled flag. Picking files fills fFileNames, shows the
 * quoted file names in the read-only file box and stores the first file's folder as
 * SelectedImportPath. On OK the input is validated, and if it passes, the criteria are packed into
 * an ImportTypicalData and raised through Import. Extension checks depend on the
 * OnValidateFileExtension subscriber; with none, any selected file is rejected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Components;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;



namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class TypicalDocumentImportCriteriaForm : BaseOKCancelForm
    {
        #region Properties

        /// <summary>
        /// Written by the property setter and directly by the file-picker handler; empty until
        /// files are picked.
        /// </summary>
        private string fSelectedPath = string.Empty;

        public string SelectedImportPath
        {
            set
            {
                // Same value means nothing changes, so the assignment is skipped.
                if (value == fSelectedPath)
                    return;
                fSelectedPath = value;
            }
            get { return fSelectedPath; }
        }

        /// <summary>
        /// Null until the dialog first returns OK; replaced as a whole on each later pick.
        /// </summary>
        private List<string> fFileNames;

        #endregion

        #region Controls

        private IContainer components;
        private FentavexTableLayoutPanel tableLayoutPanel2;
        private TextEdit textEditSubGroup;
        private TextEdit textEditGroup;
        private ButtonEdit buttonEditFileName;
        private CheckEdit checkEditEnabled;
        private LabelControl labelControlFile;
        private LabelControl labelControlGroup;
        private LabelControl labelControlSubGroup;
        private LabelControl labelControlEnabled;
        private OpenFileDialog openFileDialogTypical;

        #endregion

        #region Delegate
        /// <summary>
        /// Receives the assembled criteria when OK passes validation.
        /// </summary>
        internal delegate void ImportElectricalTypical(ImportTypicalData importData);

        internal event ImportElectricalTypical Import;

        #region Validate
        /// <summary>
        /// Gets the extension without its dot, e.g. "dwg" for "plan.dwg", and returns true to
        /// accept it.
        /// </summary>
        internal delegate bool ValidateFileExtension(string extension);

        internal event ValidateFileExtension OnValidateFileExtension;
        #endregion
        #endregion
        #region Constructor

        public TypicalDocumentImportCriteriaForm() : base(Utils.TmForms.TypicalDocumentImportCriteriaForm)
        {
            InitializeComponent();
            InitDisplay();
        }

        /// <summary>
        /// Initializes the display.
        /// </summary>
        private void InitDisplay()
        {
            buttonEditFileName.Select();
            buttonEditFileName.Focus();
            // Lets FileNames hold several paths, all of which are imported together.
            openFileDialogTypical.Multiselect = true;
        }

        #endregion

        /// <summary>
        /// Expects OpenFileDialog filter syntax such as "Drawings|*.dwg"; a malformed string makes
        /// the dialog throw ArgumentException.
        /// </summary>
        public void SetFileTypeFilter(string filter)
        {
            openFileDialogTypical.Filter = filter;
        }

        #region Events

        private void buttonEditFileName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Cancelling the dialog keeps the previous selection, text and path.
            if (openFileDialogTypical.ShowDialog() == DialogResult.OK)
            {
                fFileNames = new List<string>(openFileDialogTypical.FileNames);
                buttonEditFileName.Text = GetFilesNames(openFileDialogTypical.FileNames);
                // Only the first file's folder is kept, e.g. "C:\a" for "C:\a\x.dwg".
                fSelectedPath = GetFileDirectory(fFileNames);
            }
        }

        /// <summary>
        /// Builds display text such as "\"x.dwg\" \"y.dwg\" " from full paths, with a trailing
        /// space.
        /// </summary>
        private string GetFilesNames(string[] fileNames)
        {
            StringBuilder fileString = new StringBuilder();
            foreach (string path in fileNames)
            {
                fileString.Append("\"" + Path.GetFileName(path) + "\" ");
            }
            return fileString.ToString();
        }
        private string GetFileDirectory(List<string> fileNames)
        {
            if (fileNames.Count > 0)
                return Path.GetDirectoryName(fileNames[0]);
            // An empty list gives an empty folder.
            return String.Empty;
        }
        #region Validate
        /// <summary>
        /// Validates the input.
        /// </summary>
        /// <returns></returns>
        private bool ValidateInPut()
        {
            string message = String.Empty;
            ErrorInfo errorInfo = new ErrorInfo();
            // Clears markers from an earlier OK so only current errors show.
            dxErrorProviderBase.ClearErrors();

            message += ValidateRequiredField(buttonEditFileName.Text, buttonEditFileName, errorInfo);
            message += ValidateFileTypes(fFileNames, buttonEditFileName, errorInfo);
            // Both checks mark the same file box; input is valid only when both return empty
            // messages.
            return string.IsNullOrWhiteSpace(message);
        }

        /// <summary>
        /// Validates the required field.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="control">The control.</param>
        private string ValidateRequiredField(object value, Control control, ErrorInfo errorInfo)
        {
            if ((value != null) && !string.IsNullOrWhiteSpace(value.ToString()))
                return string.Empty;
            errorInfo.ErrorText = (Properties.Resources.GetString("Input_RequiredField"));
            dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
            return errorInfo.ErrorText;
        }

        private string ValidateFileTypes(List<string> fileNames, Control control, ErrorInfo errorInfo)
        {
            // No files is not a type error; the required-field check reports it instead.
            if ((fileNames == null) || (fileNames.Count == 0))
                return string.Empty;
            foreach (string fileName in fileNames)
            {
                if (!ValidExtension(Path.GetExtension(fileName)))
                {
                    errorInfo.ErrorText = (Properties.Resources.GetString("Error_Invalid_FileType"));
                    dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
                    // Stops at the first rejected file, so only one error is shown.
                    return errorInfo.ErrorText;
                }
            }
            return string.Empty;
            
        }

        private bool ValidExtension(string extension)
        {
            // Path.GetExtension returns "" for files without an extension, so those fail here;
            // Substring(1) drops the leading dot.
            return OnValidateFileExtension != null && !string.IsNullOrEmpty(extension) && OnValidateFileExtension.Invoke(extension.Substring(1));
        }
        #endregion

        #endregion

        #region Button events
        protected override void ButtonOKClick()
        {
            if (ValidateInPut())
            {
                // Group and subgroup are passed as typed and may be empty.
                ImportTypicalData importTypicalData = new ImportTypicalData(null, fFileNames, textEditGroup.Text, textEditSubGroup.Text, checkEditEnabled.Checked);
                if (Import != null)
                    Import(importTypicalData);
            }
            else
                ShowError(Properties.Resources.GetString("Input_ValueIsInvalid"));
        }

        protected override void ButtonCancelClick()
        {
            // Isolated changes are discarded before the form closes.
            BusinessServices.Data.CancelIsolatedChanges();
            Close();
        }
        #endregion

        private void ShowError(string message)
        {
            FormDialog.ShowErrorDialog(message);
            // Resetting DialogResult keeps the form open after the error dialog so the user can
            // correct input.
            DialogResult = DialogResult.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Rows 1 to 4 of the table hold file, group, subgroup and enabled; the 50 percent outer
        /// rows center them vertically. The file box disallows typing, so only the picker fills it,
        /// and Enabled starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new FentavexTableLayoutPanel();
            this.textEditSubGroup = new TextEdit();
            this.textEditGroup = new TextEdit();
            this.buttonEditFileName = new ButtonEdit();
            this.checkEditEnabled = new CheckEdit();
            this.labelControlFile = new LabelControl();
            this.labelControlGroup = new LabelControl();
            this.labelControlSubGroup = new LabelControl();
            this.labelControlEnabled = new LabelControl();
            this.openFileDialogTypical = new OpenFileDialog();
            ((ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.textEditSubGroup.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditGroup.Properties)).BeginInit();
            ((ISupportInitialize)(this.buttonEditFileName.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditEnabled.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.tableLayoutPanel2);
            this.panelControlContent.Size = new Size(418, 133);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new Point(0, 133);
            this.panelControlButtons.Size = new Size(418, 41);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new Size(418, 49);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Location = new Point(0, 49);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            this.clientPanel.Size = new Size(418, 174);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new Point(0, 223);
            this.ribbonStatusBar.Size = new Size(418, 31);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.textEditSubGroup, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.textEditGroup, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.buttonEditFileName, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkEditEnabled, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelControlFile, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControlGroup, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControlSubGroup, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelControlEnabled, 1, 4);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(2, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(414, 129);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // textEditSubGroup
            // 
            this.textEditSubGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textEditSubGroup.Location = new Point(105, 66);
            this.textEditSubGroup.Name = "textEditSubGroup";
            this.textEditSubGroup.Size = new Size(286, 20);
            this.textEditSubGroup.TabIndex = 4;
            // 
            // textEditGroup
            // 
            this.textEditGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textEditGroup.Location = new Point(105, 36);
            this.textEditGroup.Name = "textEditGroup";
            this.textEditGroup.Size = new Size(286, 20);
            this.textEditGroup.TabIndex = 3;
            // 
            // buttonEditFileName
            // 
            this.buttonEditFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonEditFileName.Location = new Point(105, 6);
            this.buttonEditFileName.Name = "buttonEditFileName";
            this.buttonEditFileName.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.buttonEditFileName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.buttonEditFileName.Size = new Size(286, 20);
            this.buttonEditFileName.TabIndex = 1;
            this.buttonEditFileName.ButtonClick += new ButtonPressedEventHandler(this.buttonEditFileName_ButtonClick);
            // 
            // checkEditEnabled
            // 
            this.checkEditEnabled.EditValue = true;
            this.checkEditEnabled.Location = new Point(105, 96);
            this.checkEditEnabled.Name = "checkEditEnabled";
            this.checkEditEnabled.Properties.Caption = "";
            this.checkEditEnabled.Size = new Size(21, 19);
            this.checkEditEnabled.TabIndex = 5;
            // 
            // labelControlFile
            // 
            this.labelControlFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControlFile.Location = new Point(59, 6);
            this.labelControlFile.Name = "labelControlFile";
            this.labelControlFile.Size = new Size(29, 13);
            this.labelControlFile.TabIndex = 3;
            this.labelControlFile.Text = "File(s)";
            // 
            // labelControlGroup
            // 
            this.labelControlGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControlGroup.Location = new Point(59, 36);
            this.labelControlGroup.Name = "labelControlGroup";
            this.labelControlGroup.Size = new Size(29, 13);
            this.labelControlGroup.TabIndex = 4;
            this.labelControlGroup.Text = "Group";
            // 
            // labelControlSubGroup
            // 
            this.labelControlSubGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControlSubGroup.Location = new Point(42, 66);
            this.labelControlSubGroup.Name = "labelControlSubGroup";
            this.labelControlSubGroup.Size = new Size(46, 13);
            this.labelControlSubGroup.TabIndex = 5;
            this.labelControlSubGroup.Text = "Subgroup";
            // 
            // labelControlEnabled
            // 
            this.labelControlEnabled.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControlEnabled.Location = new Point(50, 96);
            this.labelControlEnabled.Name = "labelControlEnabled";
            this.labelControlEnabled.Size = new Size(38, 13);
            this.labelControlEnabled.TabIndex = 12;
            this.labelControlEnabled.Text = "Enabled";
            // 
            // TypicalDocumentImportCriteriaForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(418, 254);
            this.MaximumSize = new Size(1080, 255);
            this.MinimumSize = new Size(322, 254);
            this.Name = "TypicalDocumentImportCriteriaForm";
            this.Text = "TypicalDocumentImportCriteriaForm";
            ((ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.textEditSubGroup.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditGroup.Properties)).EndInit();
            ((ISupportInitialize)(this.buttonEditFileName.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditEnabled.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
