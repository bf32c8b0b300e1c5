/*
 * Edits three paths through events and never reads storage itself. On Load it raises OnLoading
 * with fresh args that handlers fill, then copies the three values into the text boxes. On an OK
 * close it raises OnSaving with the edited texts. Any other close raises nothing, so edits are
 * discarded.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms
{
    /// <summary>
    /// The project's CAD settings: the electrical project file (.wdp), the drawing template (.dwt) and the folder of
    /// the typicals' drawings. Loaded through <see cref="OnLoading"/>, saved through <see cref="OnSaving"/> on OK.
    /// </summary>
    public class AutoCADSettingsForm : BaseTMForm
    {
        private readonly TextEdit fProjectFile = new TextEdit { Dock = DockStyle.Top };
        private readonly TextEdit fTemplateFile = new TextEdit { Dock = DockStyle.Top };
        private readonly TextEdit fTypicalDirectory = new TextEdit { Dock = DockStyle.Top };

        public event EventHandler<AutoCADFileEventArgs> OnLoading;
        public event EventHandler<AutoCADFileEventArgs> OnSaving;

        public AutoCADSettingsForm()
        {
            Text = "AutoCAD settings";
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // Docking works from the last control added, so it appears topmost. That is why the
            // list runs in reverse: project label first on screen, the typical directory box last,
            // and OK at the bottom.
            clientPanel.Controls.AddRange(new Control[] { ok, fTypicalDirectory, new LabelControl { Text = "Typical directory", Dock = DockStyle.Top },
                                                          fTemplateFile, new LabelControl { Text = "Template file (.dwt)", Dock = DockStyle.Top },
                                                          fProjectFile, new LabelControl { Text = "Project file (.wdp)", Dock = DockStyle.Top } });
            AcceptButton = ok;
            Load += (sender, e) =>
            {
                var files = new AutoCADFileEventArgs();
                OnLoading?.Invoke(this, files);
                fProjectFile.Text = files.ProjectFile;
                fTemplateFile.Text = files.TemplateFile;
                fTypicalDirectory.Text = files.TypicalDirectory;
            };
            FormClosing += (sender, e) =>
            {
                // Only an OK close saves. Closing with the window's close button leaves the
                // settings untouched.
                if (DialogResult == DialogResult.OK)
                    OnSaving?.Invoke(this, new AutoCADFileEventArgs(fProjectFile.Text, fTemplateFile.Text, fTypicalDirectory.Text));
            };
        }
    }
}
