using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The shorter constructors of the location screens: typicals are dragged out of a read-only grid and divided;
    /// a screen that names its view divides by the project's setting (sorting or I/O position).
    /// </summary>
    public partial class ProjectTypicalsUC
    {
        public ProjectTypicalsUC()
            : this(GuiView.ReadOnly, DragDropMode.Drag, true, false)
        {
        }

        public ProjectTypicalsUC(GuiView viewMode)
            : this(viewMode, DragDropMode.Drag, true, true)
        {
        }
    }
}
