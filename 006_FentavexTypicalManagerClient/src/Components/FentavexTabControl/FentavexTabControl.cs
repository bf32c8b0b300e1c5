/*
 * Marks the XtraTabControl as a container control so that it takes part in focus handling.
 */
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace Fentavex.TypicalManager.Client.Components.FentavexTabControl
{
    public class FentavexTabControl : XtraTabControl
    {
        public FentavexTabControl()
        {
            SetStyle(ControlStyles.ContainerControl, true);
        }
    }
}
