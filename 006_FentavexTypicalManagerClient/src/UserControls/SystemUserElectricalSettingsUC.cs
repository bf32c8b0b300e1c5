/*
 * Lets the user edit a folder path, either typed or picked with a folder dialog, and tracks
 * whether it has changed since it was last set or saved. Saving raises OnSavePath with the current
 * text, clears the flag and always reports success, whether or not anyone handled the path.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The user's electrical option: the folder where the drawing tool's locations are kept, chosen with a folder dialog.
    /// A save hands the path on through OnSavePath.
    /// </summary>
    public class SystemUserElectricalSettingsUC : EditableBaseUC, ISystemUserElectricalSettingsUC
    {
        private readonly ButtonEdit fPath = new ButtonEdit { Dock = DockStyle.Top };
        /// <summary>
        /// Set by any text change, including a folder picked in the dialog, and cleared only by
        /// SetPath and by a save.
        /// </summary>
        private bool fIsModified;

        public SystemUserElectricalSettingsUC()
        {
            Controls.Add(fPath);
            Controls.Add(new LabelControl { Text = Resources.GetString("Caption_EplanLocationPath"), Dock = DockStyle.Top });
            fPath.ButtonClick += (sender, e) => ChoosePath();
            fPath.EditValueChanged += (sender, e) => fIsModified = true;
        }

        public event EventHandler<StringEventArgs> OnSavePath;

        /// <summary>
        /// Order matters here. Assigning the text can raise EditValueChanged and mark the control
        /// modified, so the flag is cleared after the assignment; loading a value then does not
        /// count as an edit.
        /// </summary>
        public void SetPath(string path)
        {
            fPath.Text = path;
            fIsModified = false;
        }

        /// <summary>
        /// The flag is cleared and true returned even when no handler is attached to OnSavePath.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            OnSavePath?.Invoke(this, new StringEventArgs(fPath.Text));
            fIsModified = false;
            return true;
        }

        protected override bool GetIsModified() => fIsModified;

        /// <summary>
        /// The dialog opens on the current path; cancelling leaves both the text and the modified
        /// flag untouched.
        /// </summary>
        private void ChoosePath()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = fPath.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fPath.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
