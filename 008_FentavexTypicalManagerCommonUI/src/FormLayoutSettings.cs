using System.Drawing;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The saved location, size and window state of a form (see GuiSupport.GetFormLayoutSettings).
    /// </summary>
    public class FormLayoutSettings
    {
        public FormLayoutSettings(Point formLocation, Size formSize, FormWindowState windowState)
        {
            FormLocation = formLocation;
            FormSize = formSize;
            WindowState = windowState;
        }

        public Point FormLocation { get; }
        public Size FormSize { get; }
        public FormWindowState WindowState { get; }

        /// <summary>
        /// The saved layout of the form's dock panels, if it has any.
        /// </summary>
        public byte[] DockManagerLayout { get; set; }

        /// <summary>
        /// Windows parks minimized forms at -32000; such a location is not worth restoring.
        /// </summary>
        public bool HasValidLocation => FormLocation.X > -32000 && FormLocation.Y > -32000;
        public bool HasValidSize => FormSize.Width > 0 && FormSize.Height > 0;
    }
}
