/*
 * Shows two directory pickers, one for typical images and one for typicals. InitData fills both
 * and shows the typical directory row only when Manufacturer is AutoCAD. A single button handler
 * tells the two edits apart by sender and opens a shared folder dialog, starting from the current
 * path. Saving hands the control to OnSaveAll, and the subscriber reads Directory and
 * ImageDirectory from it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;

namespace Fentavex.TypicalManager.Client.UserControls
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class CompanyStandardElectricalSettingsUC : EditableBaseUC, ICompanyStandardElectricalSettingsUC
    {
        public CompanyStandardElectricalSettingsUC()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
        }

        #region Events

        public event Action<ICompanyStandardElectricalSettingsUC> OnSaveAll;

        #endregion

        #region Public properties

        /// <summary>
        /// Must be set before InitData, because InitData reads it to decide whether the typical
        /// directory row is visible.
        /// </summary>
        public SystemOptionManufacturers Manufacturer { get; set; }

        /// <summary>
        /// Returns the edit's text even while the row is hidden, so a subscriber still gets the
        /// value passed to InitData.
        /// </summary>
        public string Directory
        {
            get
            {
                return buttonEditDirectory.Text;
            }
            set
            {
                SetButtonEditContent(buttonEditDirectory, value);
            }
        }

        public string ImageDirectory
        {
            get
            {
                return buttonEditImageDirectory.Text;
            }
            set
            {
                SetButtonEditContent(buttonEditImageDirectory, value);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// The image directory row is always shown. The typical directory row, edit and label
        /// together, is shown only for AutoCAD.
        /// </summary>
        public void InitData(string directory, string imageDirectory)
        {
            SetButtonEdit(buttonEditImageDirectory, labelImageDirectory, imageDirectory, true);
            SetButtonEdit(buttonEditDirectory, labelDirectory, directory, Manufacturer == SystemOptionManufacturers.AutoCAD);
        }

        /// <summary>
        /// Sets the edit's text and then shows or hides the edit and its label as a pair.
        /// </summary>
        private void SetButtonEdit(ButtonEdit directory, LabelControl label, string path, bool visible)
        {
            SetButtonEditContent(directory, path);

            directory.Visible = visible;
            label.Visible = visible;
        }

        /// <summary>
        /// Keeps the tooltip equal to the text so a long path can be read in full when it is cut
        /// off.
        /// </summary>
        private static void SetButtonEditContent(ButtonEdit directory, string path)
        {
            directory.Text = path;
            directory.ToolTip = path;
        }

        /// <summary>
        /// The dialog is shared, so SelectedPath is reset from the clicked edit each time.
        /// Otherwise it would open at whichever folder was chosen last. On cancel, the property is
        /// not written.
        /// </summary>
        private void buttonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (buttonEditImageDirectory.Equals(sender))
            {
                folderBrowserDialog.SelectedPath = ImageDirectory;
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ImageDirectory = folderBrowserDialog.SelectedPath;
                }
            }
            else if (buttonEditDirectory.Equals(sender))
            {
                folderBrowserDialog.SelectedPath = Directory;
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Directory = folderBrowserDialog.SelectedPath;
                }
            }
        }

        #endregion

        /// <summary>
        /// Always reports a modification.
        /// </summary>
        protected override bool GetIsModified()
        {
            return true;
        }

        /// <summary>
        /// Returns true whether or not OnSaveAll has a subscriber.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            OnSaveAll?.Invoke(this);
            return true;
        }
    }
}
