/*
 * Fills the style group with every SelectionMode value and selects the first entry of both radio
 * groups. The caller can then apply stored choices through InitDataFromUserSettings. Generate
 * picks the locations, asks for a file name when a single file is wanted, saves the settings, runs
 * OnGenerate and lists the returned file names. All data and work come from subscribers, and a
 * missing subscriber gives an empty list or no action rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using SelectionMode = Fentavex.TypicalManager.Services.SelectionMode;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Generates the software of all or of the selected locations with one plugin; the controller supplies the
    /// locations, the single-file name, the generation and the user settings through the events.
    /// </summary>
    public class GenerateSoftwareLocationForm : XtraForm
    {
        private LabelControl labelControlPlugin;
        private RadioGroup radioGroupGenerateWhat;
        private RadioGroup radioGroupGenerateStyle;
        private CheckEdit checkEditSingleFile;
        private CheckEdit checkEditSubFolders;
        private ButtonEdit buttonEditOutputPath;
        private ListBoxControl listBoxControlFiles;
        private SimpleButton simpleButtonGenerate;

        public event Func<IList<SoftwareLocation>> OnGetAllLocations;
        public event Func<List<IFentavexBase>> OnGetSelectionLocations;
        /// <summary>
        /// The arguments are the form, the plugin and the output path. The result is the single
        /// file's name; null or empty stops the generation.
        /// </summary>
        public event Func<GenerateSoftwareLocationForm, IPluginModuleSetting, string, string> OnGetFileLocationForSingleFile;
        /// <summary>
        /// The arguments, in order, are: locations, plugin, output path, and the file name, which
        /// is empty without single file. Then come the progress delegate, which this form passes as
        /// null, the single-file flag, the sub-folder flag and the selection mode. The result is
        /// the list of generated file names.
        /// </summary>
        public event Func<IList<SoftwareLocation>, IPluginModuleSetting, string, string, ProgressReportDelegate, bool, bool, SelectionMode, IList<string>> OnGenerate;
        public event Action<GenerateSoftwareLocationForm> OnLoadUserSettings;
        public event Action<GenerateSoftwareLocationForm> OnSaveUserSettings;

        public GenerateSoftwareLocationForm(Form owner, IPluginModuleSetting plugin)
        {
            InitializeComponent();
            Owner = owner;
            SelectedPlugin = plugin;
            labelControlPlugin.Text = plugin.Name;
            foreach (SelectionMode style in Enum.GetValues(typeof(SelectionMode)))
            {
                // Each item's value is the enum's integer and its caption the enum's name, listed
                // in the order Enum.GetValues returns.
                radioGroupGenerateStyle.Properties.Items.Add(new RadioGroupItem(Convert.ToInt32(style), style.ToString()));
            }
            // Index 0 selects "All locations" and the first style.
            IndexGenerateWhat = 0;
            IndexGenerateStyle = 0;
        }

        public IPluginModuleSetting SelectedPlugin { get; }

        public bool GenerateSingleFile { get => checkEditSingleFile.Checked; set => checkEditSingleFile.Checked = value; }

        public bool GenerateSubFolders { get => checkEditSubFolders.Checked; set => checkEditSubFolders.Checked = value; }

        /// <summary>
        /// 0: all locations, 1: the selected ones.
        /// </summary>
        public int IndexGenerateWhat { get => radioGroupGenerateWhat.SelectedIndex; set => radioGroupGenerateWhat.SelectedIndex = value; }

        /// <summary>
        /// Generate raises a negative index, meaning no style is selected, to 0.
        /// </summary>
        public int IndexGenerateStyle { get => radioGroupGenerateStyle.SelectedIndex; set => radioGroupGenerateStyle.SelectedIndex = value; }

        public string OutputPath { get => buttonEditOutputPath.Text; set => buttonEditOutputPath.Text = value; }

        public void InitDataFromUserSettings()
        {
            // Subscribers set the form's public properties, so calling this after construction
            // replaces the defaults chosen there.
            OnLoadUserSettings?.Invoke(this);
        }

        private void buttonEditOutputPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The dialog opens at the current path and writes back only on OK, so Cancel keeps the
            // path that was typed.
            using (var dialog = new FolderBrowserDialog { SelectedPath = OutputPath })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OutputPath = dialog.SelectedPath;
                }
            }
        }

        private void simpleButtonGenerate_Click(object sender, EventArgs e)
        {
            // Any index other than 0 uses the selection; only its SoftwareLocation items are kept,
            // and other selected objects are dropped.
            IList<SoftwareLocation> locations = IndexGenerateWhat == 0
                ? OnGetAllLocations?.Invoke()
                : OnGetSelectionLocations?.Invoke()?.OfType<SoftwareLocation>().ToList();
            string fileName = string.Empty;
            if (GenerateSingleFile)
            {
                fileName = OnGetFileLocationForSingleFile?.Invoke(this, SelectedPlugin, OutputPath);
                // A null or empty name returns before the settings are saved or anything is
                // generated.
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
            }

            // Settings are saved before generation runs, so they are kept even if OnGenerate
            // throws.
            OnSaveUserSettings?.Invoke(this);
            // The selected index itself is taken as the SelectionMode value, so index 2 becomes
            // the mode whose value is 2. A missing location list becomes an empty one.
            var files = OnGenerate?.Invoke(locations ?? new List<SoftwareLocation>(), SelectedPlugin, OutputPath, fileName, null,
                GenerateSingleFile, GenerateSubFolders, (SelectionMode)Enum.ToObject(typeof(SelectionMode), Math.Max(0, IndexGenerateStyle)));
            // The list is cleared on every run, so it shows only the last run's files; a null
            // result leaves it empty.
            listBoxControlFiles.Items.Clear();
            foreach (var file in files ?? new List<string>())
            {
                listBoxControlFiles.Items.Add(file);
            }
        }

        /// <summary>
        /// The Fill list is added first and the Top controls in reverse of their visual order,
        /// because WinForms docks the last-added control first. That puts the plugin label at the
        /// very top and the list in whatever space is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlPlugin = new LabelControl();
            this.radioGroupGenerateWhat = new RadioGroup();
            this.radioGroupGenerateStyle = new RadioGroup();
            this.checkEditSingleFile = new CheckEdit();
            this.checkEditSubFolders = new CheckEdit();
            this.buttonEditOutputPath = new ButtonEdit();
            this.listBoxControlFiles = new ListBoxControl();
            this.simpleButtonGenerate = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlPlugin
            // 
            this.labelControlPlugin.Dock = DockStyle.Top;
            this.labelControlPlugin.Name = "labelControlPlugin";
            // 
            // radioGroupGenerateWhat
            // 
            this.radioGroupGenerateWhat.Dock = DockStyle.Top;
            this.radioGroupGenerateWhat.Name = "radioGroupGenerateWhat";
            this.radioGroupGenerateWhat.Properties.Items.Add(new RadioGroupItem(0, "All locations"));
            this.radioGroupGenerateWhat.Properties.Items.Add(new RadioGroupItem(1, "Selected locations"));
            this.radioGroupGenerateWhat.Size = new System.Drawing.Size(400, 50);
            // 
            // radioGroupGenerateStyle
            // 
            this.radioGroupGenerateStyle.Dock = DockStyle.Top;
            this.radioGroupGenerateStyle.Name = "radioGroupGenerateStyle";
            this.radioGroupGenerateStyle.Size = new System.Drawing.Size(400, 50);
            // 
            // checkEditSingleFile
            // 
            this.checkEditSingleFile.Dock = DockStyle.Top;
            this.checkEditSingleFile.Name = "checkEditSingleFile";
            this.checkEditSingleFile.Properties.Caption = "Single file";
            // 
            // checkEditSubFolders
            // 
            this.checkEditSubFolders.Dock = DockStyle.Top;
            this.checkEditSubFolders.Name = "checkEditSubFolders";
            this.checkEditSubFolders.Properties.Caption = "Sub folders";
            // 
            // buttonEditOutputPath
            // 
            this.buttonEditOutputPath.Dock = DockStyle.Top;
            this.buttonEditOutputPath.Name = "buttonEditOutputPath";
            this.buttonEditOutputPath.Properties.Buttons.Add(new EditorButton());
            this.buttonEditOutputPath.ButtonClick += new ButtonPressedEventHandler(this.buttonEditOutputPath_ButtonClick);
            // 
            // listBoxControlFiles
            // 
            this.listBoxControlFiles.Dock = DockStyle.Fill;
            this.listBoxControlFiles.Name = "listBoxControlFiles";
            // 
            // simpleButtonGenerate
            // 
            this.simpleButtonGenerate.Dock = DockStyle.Bottom;
            this.simpleButtonGenerate.Name = "simpleButtonGenerate";
            this.simpleButtonGenerate.Text = "Generate";
            this.simpleButtonGenerate.Click += new EventHandler(this.simpleButtonGenerate_Click);
            // 
            // GenerateSoftwareLocationForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 450);
            this.Controls.Add(this.listBoxControlFiles);
            this.Controls.Add(this.buttonEditOutputPath);
            this.Controls.Add(this.checkEditSubFolders);
            this.Controls.Add(this.checkEditSingleFile);
            this.Controls.Add(this.radioGroupGenerateStyle);
            this.Controls.Add(this.radioGroupGenerateWhat);
            this.Controls.Add(this.labelControlPlugin);
            this.Controls.Add(this.simpleButtonGenerate);
            this.Name = "GenerateSoftwareLocationForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
