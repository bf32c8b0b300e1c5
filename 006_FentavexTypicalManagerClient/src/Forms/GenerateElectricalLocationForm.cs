/*
 * Shows a modal generation dialog that collects an output folder, an All/Selection choice and, for
 * the Eplan Cogineer/eBuild manufacturer only, a Silent mode/xml file choice with user and project
 * settings buttons. The constructor builds the controls, hides the Cogineer-only rows for any
 * other manufacturer, then restores the saved selection and mode indices. Changing the mode
 * re-evaluates which controls are enabled, and silent mode with several typical groups locks the
 * choice to Selection. Pressing OK requires a folder unless silent mode is chosen, then asks
 * subscribers of OnValidateOkButtonClick for an error message; any message keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Client.Events;
using TypicalManagerLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    internal class GenerateElectricalLocationForm : BaseOKCancelForm, IGenerateElectricalLocationForm
    {
        /// <summary>
        /// Raised by the two settings buttons, which are enabled only while Silent mode is
        /// selected, passing the button's sender and arguments through.
        /// </summary>
        public event EventHandler? OnButtonUserSettingsClick;
        public event EventHandler? OnButtonProjectSettingsClick;
        /// <summary>
        /// Raised on OK once the local required-field check passes; a handler reports a problem by
        /// setting Message on the ValidateEventArgs it receives.
        /// </summary>
        public event ValidateOkButtonClick? OnValidateOkButtonClick;

        /// <summary>
        /// Each constant is both the caption and the value of a radio item, so EditValue
        /// comparisons against these strings decide silent-mode behaviour; Generate what holds All
        /// at index 0 and Selection at index 1, and Generate mode holds Silent mode at 0 and xml
        /// file at 1.
        /// </summary>
        internal const string RADIO_ITEM_ALL = "All";
        internal const string RADIO_ITEM_SELECTION = "Selection";
        internal const string RADIO_ITEM_SILENT_MODE = "Silent mode";
        internal const string RADIO_ITEM_XML_FILE = "xml file";

        private IContainer components;
        private FolderBrowserDialog folderBrowserDialogOutputPath;
        private FentavexTableLayoutPanel tableLayoutPanelNewTextImport;
        private LabelControl labelControlPlugIn;
        private LabelControl labelControlOutputPath;
        private ButtonEdit buttonEditOutputPath;
        private LabelControl labelSelectedManufacturer;
        private LabelControl labelControlGenerateWhat;
        private RadioGroup radioGroupGenerateWhat;
        private LabelControl labelGenerateMode;
        private RadioGroup radioGroupGenerateMode;
        private SimpleButton simpleButtonProjectSettings;
        private SimpleButton simpleButtonUserSettings;
        private FentavexTableLayoutPanel fentavexTableLayoutPanel1;

        private string? fSelectedPath;
        /// <summary>
        /// Assigning a new path updates both the browse edit and the folder dialog's start folder;
        /// an equal value returns early without touching either.
        /// </summary>
        public string? SelectedGenerateOutputPath
        {
            get => fSelectedPath;
            set
            {
                if (value == fSelectedPath)
                {
                    return;
                }

                fSelectedPath = value;
                SetOutputPath(fSelectedPath);
            }
        }

        public int SelectedGenerateSelection => radioGroupGenerateWhat.SelectedIndex;
        /// <summary>
        /// True only when index 1, the Selection item, is chosen.
        /// </summary>
        public bool GenerateSelection => radioGroupGenerateWhat.SelectedIndex == 1;
        public int SelectedGenerationMode => radioGroupGenerateMode.SelectedIndex;

        /// <summary>
        /// Reports GUI whenever the mode group is not visible, as after SetCogineerSettings hides
        /// it for other manufacturers; otherwise Silent mode maps to SILENT_GUI and xml file to
        /// GUI.
        /// </summary>
        public ElectricalGenerationMode GenerationMode
        {
            get
            {
                if (!radioGroupGenerateMode.Visible)
                {
                    return ElectricalGenerationMode.GUI;
                }

                return radioGroupGenerateMode.Properties.Items[radioGroupGenerateMode.SelectedIndex].Description == RADIO_ITEM_SILENT_MODE
                    ? ElectricalGenerationMode.SILENT_GUI
                    : ElectricalGenerationMode.GUI;
            }
        }

        private readonly string fManufacturer;
        private readonly bool fHasMultipleCogineerTypicalGroups;

        /// <summary>
        /// fManufacturer and fHasMultipleCogineerTypicalGroups must be set before InitDisplay and
        /// SetGenerateWhatSetting, which read them; selectedSelection and selectedMode are index
        /// strings such as "0" or "1".
        /// </summary>
        public GenerateElectricalLocationForm(Form? owner, string manufacturer, string? selectedSelection, string? selectedMode, bool hasMultipleCogineerTypicalGroups)
            : base(TmForms.GenerateElectricalLocationForm)
        {
            this.InitializeComponent();

            Owner = owner;
            fManufacturer = manufacturer;
            fHasMultipleCogineerTypicalGroups = hasMultipleCogineerTypicalGroups;
            InitDisplay();
            SetGenerateWhatSetting(selectedSelection, selectedMode);
        }

        /// <summary>
        /// Forwards interface subscribers to the form's own Shown event.
        /// </summary>
        event EventHandler IGenerateElectricalLocationForm.Shown
        {
            add => Shown += value;
            remove => Shown -= value;
        }

        DialogResult IGenerateElectricalLocationForm.ShowDialog()
        {
            return ShowDialog();
        }

        private void SetOutputPath(string? generateOutputPath)
        {
            buttonEditOutputPath.EditValue = generateOutputPath;
            folderBrowserDialogOutputPath.SelectedPath = generateOutputPath;
        }

        private void InitDisplay()
        {
            SetOkButtonCaption(TypicalManagerLanguage.Caption_Generate);
            SetCancelButtonCaption(TypicalManagerLanguage.Caption_Close);
            SetCogineerSettings();
        }

        /// <summary>
        /// Silent mode ("0") with several typical groups forces Selection and disables the group;
        /// otherwise a selection string that IsStringValid rejects falls back to All (0), and a
        /// rejected mode to xml file (1). A non-numeric string makes Convert.ToInt32 throw. Setting
        /// the mode index afterwards can raise RadioGroupGenerateMode_EditValueChanged, which
        /// applies the same lock and enables the settings buttons only for Silent mode.
        /// </summary>
        private void SetGenerateWhatSetting(string? selectedSelection, string? selectedMode)
        {
            if (fHasMultipleCogineerTypicalGroups && selectedMode == "0")
            {
                radioGroupGenerateWhat.SelectedIndex = 1;
                radioGroupGenerateWhat.Enabled = false;
            }
            else
            {
                radioGroupGenerateWhat.SelectedIndex = selectedSelection.IsStringValid() ? Convert.ToInt32(selectedSelection) : 0;
                radioGroupGenerateWhat.Enabled = true;
            }

            radioGroupGenerateMode.SelectedIndex = selectedMode.IsStringValid() ? Convert.ToInt32(selectedMode) : 1;
            labelSelectedManufacturer.Text = fManufacturer;
        }

        /// <summary>
        /// For any manufacturer other than Eplan Cogineer/eBuild, hides the mode row and settings
        /// buttons, collapses table rows 4 and 5 to zero height, and pins the form to 392 by 205 so
        /// the empty space disappears.
        /// </summary>
        private void SetCogineerSettings()
        {
            if (fManufacturer == "Eplan Cogineer/eBuild")
            {
                return;
            }

            simpleButtonProjectSettings.Hide();
            simpleButtonUserSettings.Hide();
            labelGenerateMode.Hide();
            radioGroupGenerateMode.Hide();
            tableLayoutPanelNewTextImport.RowStyles[4].Height = 0;
            tableLayoutPanelNewTextImport.RowStyles[5].Height = 0;
            MinimumSize = new System.Drawing.Size(392, 205);
            MaximumSize = new System.Drawing.Size(392, 205);
        }

        /// <summary>
        /// A cancelled browse leaves the current path unchanged; on OK the chosen folder is written
        /// straight to the field, bypassing the property's equality check.
        /// </summary>
        private void ButtonEditOutputPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (folderBrowserDialogOutputPath.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            fSelectedPath = folderBrowserDialogOutputPath.SelectedPath;
            SetOutputPath(fSelectedPath);
        }

        /// <summary>
        /// Clears earlier error icons first so a corrected field no longer shows one. The edit's
        /// text box is hidden, so its text is the path set through the browse button or the
        /// property.
        /// </summary>
        private string? ValidateInput()
        {
            var errorInfo = new ErrorInfo();
            dxErrorProviderBase.ClearErrors();

            return ValidateRequiredField(buttonEditOutputPath.Text, buttonEditOutputPath, errorInfo);
        }

        /// <summary>
        /// In Silent mode the path check is skipped. An empty path sets a critical error icon on
        /// the control and returns the required-field text without consulting subscribers;
        /// otherwise the subscribers' Message is returned, null when none set one.
        /// </summary>
        private string? ValidateRequiredField(object? value, Control control, ErrorInfo errorInfo)
        {
            if (!RADIO_ITEM_SILENT_MODE.Equals(radioGroupGenerateMode.EditValue))
            {
                if (value?.ToString().IsStringInvalid() ?? true)
                {
                    errorInfo.ErrorText = TypicalManagerLanguage.Input_RequiredField;
                    dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
                    return errorInfo.ErrorText;
                }
            }

            ValidateEventArgs eventArgs = new ValidateEventArgs();

            OnValidateOkButtonClick?.Invoke(this, eventArgs);

            return eventArgs.Message;
        }

        /// <summary>
        /// Setting DialogResult to None keeps the modal dialog open after the error is shown.
        /// </summary>
        private void ShowError(string message)
        {
            FormDialog.ShowErrorDialog(message);
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Any message that IsStringValid accepts is shown as an error and leaves the dialog open;
        /// otherwise OK closes it.
        /// </summary>
        protected override void ButtonOKClick()
        {
            string? errorMessage = ValidateInput();

            if (errorMessage.IsStringValid())
            {
                ShowError(errorMessage!);
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void simpleButtonUserSettings_Click(object? sender, EventArgs e)
        {
            OnButtonUserSettingsClick?.Invoke(sender, e);
        }

        private void simpleButtonProjectSettings_Click(object? sender, EventArgs e)
        {
            OnButtonProjectSettingsClick?.Invoke(sender, e);
        }

        /// <summary>
        /// Example: switching to xml file enables Generate what and disables both settings buttons;
        /// switching to Silent mode with several typical groups selects Selection and disables
        /// Generate what.
        /// </summary>
        private void RadioGroupGenerateMode_EditValueChanged(object? sender, EventArgs e)
        {
            object? newValue = radioGroupGenerateMode.EditValue;

            simpleButtonProjectSettings.Enabled = RADIO_ITEM_SILENT_MODE.Equals(newValue);
            simpleButtonUserSettings.Enabled = RADIO_ITEM_SILENT_MODE.Equals(newValue);

            if (!RADIO_ITEM_SILENT_MODE.Equals(newValue) || !fHasMultipleCogineerTypicalGroups)
            {
                radioGroupGenerateWhat.Enabled = true;
            }
            else
            {
                radioGroupGenerateWhat.Enabled = false;
                radioGroupGenerateWhat.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Disposes the container that was handed to the table layout panels in InitializeComponent
        /// before the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a five-column, six-row table in which manufacturer, output path, generate what,
        /// generate mode and the settings buttons occupy rows 1 to 5, labels in column 1 and
        /// editors in column 3. The radio items are added after EndInit, so they exist before the
        /// constructor sets the selected indices.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(GenerateElectricalLocationForm));
            folderBrowserDialogOutputPath = new FolderBrowserDialog();
            tableLayoutPanelNewTextImport = new FentavexTableLayoutPanel(components);
            labelControlPlugIn = new LabelControl();
            buttonEditOutputPath = new ButtonEdit();
            labelSelectedManufacturer = new LabelControl();
            labelControlOutputPath = new LabelControl();
            labelControlGenerateWhat = new LabelControl();
            radioGroupGenerateWhat = new RadioGroup();
            labelGenerateMode = new LabelControl();
            radioGroupGenerateMode = new RadioGroup();
            fentavexTableLayoutPanel1 = new FentavexTableLayoutPanel(components);
            simpleButtonUserSettings = new SimpleButton();
            simpleButtonProjectSettings = new SimpleButton();
            ((ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            ((ISupportInitialize)ribbon).BeginInit();
            ((ISupportInitialize)clientPanel).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)dxErrorProviderBase).BeginInit();
            tableLayoutPanelNewTextImport.SuspendLayout();
            ((ISupportInitialize)buttonEditOutputPath.Properties).BeginInit();
            ((ISupportInitialize)radioGroupGenerateWhat.Properties).BeginInit();
            ((ISupportInitialize)radioGroupGenerateMode.Properties).BeginInit();
            fentavexTableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // panelControlContent
            panelControlContent.Controls.Add(tableLayoutPanelNewTextImport);
            panelControlContent.Size = new Size(390, 214);

            // panelControlButtons
            panelControlButtons.Location = new Point(0, 214);
            panelControlButtons.Size = new Size(390, 28);

            // ribbon
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            ribbon.SearchEditItem.EditWidth = 150;
            ribbon.SearchEditItem.Id = -5000;
            ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            ribbon.Size = new Size(390, 58);
            ribbon.Toolbar.ShowCustomizeItem = false;

            // clientPanel
            clientPanel.Appearance.BackColor = Color.Transparent;
            clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            clientPanel.Appearance.Options.UseBackColor = true;
            clientPanel.Size = new Size(390, 242);

            // ribbonStatusBar
            ribbonStatusBar.Location = new Point(0, 300);
            ribbonStatusBar.Size = new Size(390, 24);

            // tableLayoutPanelNewTextImport
            tableLayoutPanelNewTextImport.AutoSize = true;
            tableLayoutPanelNewTextImport.ColumnCount = 5;
            tableLayoutPanelNewTextImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            tableLayoutPanelNewTextImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            tableLayoutPanelNewTextImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 19F));
            tableLayoutPanelNewTextImport.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelNewTextImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelNewTextImport.Controls.Add(labelControlPlugIn, 1, 1);
            tableLayoutPanelNewTextImport.Controls.Add(buttonEditOutputPath, 3, 2);
            tableLayoutPanelNewTextImport.Controls.Add(labelSelectedManufacturer, 3, 1);
            tableLayoutPanelNewTextImport.Controls.Add(labelControlOutputPath, 1, 2);
            tableLayoutPanelNewTextImport.Controls.Add(labelControlGenerateWhat, 1, 3);
            tableLayoutPanelNewTextImport.Controls.Add(radioGroupGenerateWhat, 3, 3);
            tableLayoutPanelNewTextImport.Controls.Add(labelGenerateMode, 1, 4);
            tableLayoutPanelNewTextImport.Controls.Add(radioGroupGenerateMode, 3, 4);
            tableLayoutPanelNewTextImport.Controls.Add(fentavexTableLayoutPanel1, 3, 5);
            tableLayoutPanelNewTextImport.Dock = DockStyle.Fill;
            tableLayoutPanelNewTextImport.Location = new Point(0, 0);
            tableLayoutPanelNewTextImport.Name = "tableLayoutPanelNewTextImport";
            tableLayoutPanelNewTextImport.RowCount = 6;
            tableLayoutPanelNewTextImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelNewTextImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelNewTextImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelNewTextImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanelNewTextImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanelNewTextImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tableLayoutPanelNewTextImport.Size = new Size(390, 214);
            tableLayoutPanelNewTextImport.TabIndex = 18;

            // labelControlPlugIn
            labelControlPlugIn.Location = new Point(11, 23);
            labelControlPlugIn.Name = "labelControlPlugIn";
            labelControlPlugIn.Size = new Size(65, 13);
            labelControlPlugIn.TabIndex = 13;
            labelControlPlugIn.Text = "Manufacturer";

            // buttonEditOutputPath
            buttonEditOutputPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEditOutputPath.Location = new Point(135, 49);
            buttonEditOutputPath.Name = "buttonEditOutputPath";
            buttonEditOutputPath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            buttonEditOutputPath.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            buttonEditOutputPath.Properties.ButtonClick += ButtonEditOutputPath_ButtonClick;
            buttonEditOutputPath.Size = new Size(232, 20);
            buttonEditOutputPath.TabIndex = 1;

            // labelSelectedManufacturer
            labelSelectedManufacturer.Location = new Point(135, 23);
            labelSelectedManufacturer.Name = "labelSelectedManufacturer";
            labelSelectedManufacturer.Size = new Size(0, 13);
            labelSelectedManufacturer.TabIndex = 13;

            // labelControlOutputPath
            labelControlOutputPath.Location = new Point(11, 49);
            labelControlOutputPath.Name = "labelControlOutputPath";
            labelControlOutputPath.Size = new Size(59, 13);
            labelControlOutputPath.TabIndex = 17;
            labelControlOutputPath.Text = "Output path";

            // labelControlGenerateWhat
            labelControlGenerateWhat.Location = new Point(11, 75);
            labelControlGenerateWhat.Name = "labelControlGenerateWhat";
            labelControlGenerateWhat.Size = new Size(72, 13);
            labelControlGenerateWhat.TabIndex = 20;
            labelControlGenerateWhat.Text = "Generate what";

            // radioGroupGenerateWhat
            radioGroupGenerateWhat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            radioGroupGenerateWhat.AutoSizeInLayoutControl = true;
            radioGroupGenerateWhat.Location = new Point(135, 75);
            radioGroupGenerateWhat.Name = "radioGroupGenerateWhat";
            radioGroupGenerateWhat.Properties.Appearance.BackColor = Color.Transparent;
            radioGroupGenerateWhat.Properties.Appearance.Options.UseBackColor = true;
            radioGroupGenerateWhat.Properties.Columns = 1;
            radioGroupGenerateWhat.Size = new Size(232, 44);
            radioGroupGenerateWhat.TabIndex = 2;

            // labelGenerateMode
            labelGenerateMode.Location = new Point(11, 125);
            labelGenerateMode.Name = "labelGenerateMode";
            labelGenerateMode.Size = new Size(74, 13);
            labelGenerateMode.TabIndex = 21;
            labelGenerateMode.Text = "Generate mode";

            // radioGroupGenerateMode
            radioGroupGenerateMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            radioGroupGenerateMode.AutoSizeInLayoutControl = true;
            radioGroupGenerateMode.Location = new Point(135, 125);
            radioGroupGenerateMode.Name = "radioGroupGenerateMode";
            radioGroupGenerateMode.Properties.Appearance.BackColor = Color.Transparent;
            radioGroupGenerateMode.Properties.Appearance.Options.UseBackColor = true;
            radioGroupGenerateMode.Properties.Columns = 1;
            radioGroupGenerateMode.Size = new Size(232, 44);
            radioGroupGenerateMode.TabIndex = 22;
            radioGroupGenerateMode.EditValueChanged += RadioGroupGenerateMode_EditValueChanged;

            // fentavexTableLayoutPanel1
            fentavexTableLayoutPanel1.ColumnCount = 2;
            fentavexTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            fentavexTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            fentavexTableLayoutPanel1.Controls.Add(simpleButtonUserSettings, 1, 0);
            fentavexTableLayoutPanel1.Controls.Add(simpleButtonProjectSettings, 0, 0);
            fentavexTableLayoutPanel1.Dock = DockStyle.Fill;
            fentavexTableLayoutPanel1.Location = new Point(135, 176);
            fentavexTableLayoutPanel1.Name = "fentavexTableLayoutPanel1";
            fentavexTableLayoutPanel1.RowCount = 1;
            fentavexTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            fentavexTableLayoutPanel1.Size = new Size(232, 35);
            fentavexTableLayoutPanel1.TabIndex = 25;

            // simpleButtonUserSettings
            simpleButtonUserSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonUserSettings.Location = new Point(130, 3);
            simpleButtonUserSettings.Name = "simpleButtonUserSettings";
            simpleButtonUserSettings.Size = new Size(99, 23);
            simpleButtonUserSettings.TabIndex = 24;
            simpleButtonUserSettings.Text = "User settings";
            simpleButtonUserSettings.Click += simpleButtonUserSettings_Click;

            // simpleButtonProjectSettings
            simpleButtonProjectSettings.Location = new Point(3, 3);
            simpleButtonProjectSettings.Name = "simpleButtonProjectSettings";
            simpleButtonProjectSettings.Size = new Size(99, 23);
            simpleButtonProjectSettings.TabIndex = 23;
            simpleButtonProjectSettings.Text = "Project settings";
            simpleButtonProjectSettings.Click += simpleButtonProjectSettings_Click;

            // GenerateElectricalLocationForm
            Caption = "Generation";
            ClientSize = new Size(390, 324);
            IconOptions.Icon = (Icon)resources.GetObject("GenerateElectricalLocationForm.IconOptions.Icon");
            IconOptions.Image = (Image)resources.GetObject("GenerateElectricalLocationForm.IconOptions.Image");
            MaximumSize = new Size(1080, 325);
            MinimumSize = new Size(320, 325);
            Name = "GenerateElectricalLocationForm";
            Text = "Generation";
            ((ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((ISupportInitialize)panelControlButtons).EndInit();
            ((ISupportInitialize)ribbon).EndInit();
            ((ISupportInitialize)clientPanel).EndInit();
            clientPanel.ResumeLayout(false);
            clientPanel.PerformLayout();
            ((ISupportInitialize)dxErrorProviderBase).EndInit();
            tableLayoutPanelNewTextImport.ResumeLayout(false);
            tableLayoutPanelNewTextImport.PerformLayout();
            ((ISupportInitialize)buttonEditOutputPath.Properties).EndInit();
            ((ISupportInitialize)radioGroupGenerateWhat.Properties).EndInit();
            ((ISupportInitialize)radioGroupGenerateMode.Properties).EndInit();
            radioGroupGenerateWhat.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(RADIO_ITEM_ALL, RADIO_ITEM_ALL),
                new RadioGroupItem(RADIO_ITEM_SELECTION, RADIO_ITEM_SELECTION)
            });
            radioGroupGenerateMode.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(RADIO_ITEM_SILENT_MODE, RADIO_ITEM_SILENT_MODE),
                new RadioGroupItem(RADIO_ITEM_XML_FILE, RADIO_ITEM_XML_FILE)
            });
            fentavexTableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
