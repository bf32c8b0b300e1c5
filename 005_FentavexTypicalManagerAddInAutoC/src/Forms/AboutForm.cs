/*
 * Dialog that puts the add-in assembly's name in the title and its version and rights in a label
 * filling the client panel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms
{
    /// <summary>
    /// The add-in's product name, version and rights.
    /// </summary>
    public class AboutForm : BaseTMForm
    {
        public AboutForm()
        {
            var assembly = typeof(AboutForm).Assembly.GetName();
            Text = string.Format(Messages.About_AboutProduct, assembly.Name);
            // The version comes from the assembly name, so it is the assembly version.
            clientPanel.Controls.Add(new LabelControl { Dock = DockStyle.Fill, Text = string.Format(Messages.About_ApplicationVersion, assembly.Version) + "\n" + Messages.About_Rights });
        }
    }
}
