/*
 * Holds four layout flags that are all true by default; VisibleRows reads true only when its own
 * flag and FocusedRow are both true.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    public class GridLayoutOptions
    {
        private bool fVisibleRows = true;
        public bool ExpandedGroups { get; set; } = true;
        public bool SelectedRows { get; set; } = true;
        public bool FocusedRow { get; set; } = true;
        public bool VisibleRows { get => this.fVisibleRows && this.FocusedRow; set => this.fVisibleRows = value; }
    }
}
