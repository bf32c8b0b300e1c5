using DevExpress.XtraLayout;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Extenders
{
    /// <summary>
    /// Defines interface for a Toolbar Button extender
    /// </summary>
	public interface IButtonExtender
	{
        /// <summary>
        /// Adds a new button for the extended UC with layout item at the given index.
        /// The layout must be set up at the creation of the extender class
        /// </summary>
        /// <param name="layoutControlItem"></param>
        /// <param name="index">the index in the toolbar</param>
        void AddLayoutItem(LayoutControlItem layoutControlItem, int index);
    }
}
