/*
 * Builds three labelled text edits from the project's stored string settings and raises
 * OnStringSettingChanged with the setting name and the new text whenever one of them is edited.
 * Two of the edits carry a button that opens a file dialog filtered to .elk files. The chosen path
 * is written back into the edit, which raises the same change event as typing. A null project
 * leaves all three edits empty.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The project's settings for generating with the Cogineer tool: the target and macro projects (.elk files) and the
    /// configuration name. Each edit is reported at once under the setting's name.
    /// </summary>
    public class ProjectSettingsCogineerUC : BaseUC, IProjectSettingsCogineerUC
    {
        private const string ProjectFileFilter = "EPLAN project (*.elk)|*.elk";

        public ProjectSettingsCogineerUC(IProject project)
        {
            AddSetting(project, "CONFIGURATION_NAME", new TextEdit());
            AddSetting(project, "MACRO_PROJECT_NAME", NewFileEdit());
            AddSetting(project, "TARGET_PROJECT_NAME", NewFileEdit());
        }

        public event StringSettingChangedEventHandler OnStringSettingChanged;

        public event BoolSettingChangedEventHandler OnBoolSettingChanged;

        public Control GetControl() => this;

        /// <summary>
        /// The setting name has three uses: it is the key read from the project, the name carried
        /// in the change event, and the suffix of the caption resource key "Caption_" + name.
        /// </summary>
        private void AddSetting(IProject project, string settingName, TextEdit edit)
        {
            edit.Dock = DockStyle.Top;
            edit.Text = project?.GetProjectSetting<string>(settingName);
            // The handler reads edit.Text at the moment of the change, so a path set from the file
            // dialog is reported the same way as typed text.
            edit.EditValueChanged += (sender, e) => OnStringSettingChanged?.Invoke(this, new StringSettingChangedEventArgs(settingName, edit.Text));
            Controls.Add(edit);
            // The label is added after its edit, so with both docked to the top it is laid out
            // above the edit.
            Controls.Add(new LabelControl { Text = Resources.GetString("Caption_" + settingName), Dock = DockStyle.Top });
        }

        private static ButtonEdit NewFileEdit()
        {
            var edit = new ButtonEdit();
            edit.ButtonClick += (sender, e) =>
            {
                // The dialog opens on the path already in the edit and is disposed when closed; on
                // cancel the edit keeps its text and no change is raised.
                using (var dialog = new OpenFileDialog { Filter = ProjectFileFilter, FileName = edit.Text })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        edit.Text = dialog.FileName;
                    }
                }
            };
            return edit;
        }
    }
}
