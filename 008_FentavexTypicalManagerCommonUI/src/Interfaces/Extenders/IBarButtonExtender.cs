using System.Collections.Generic;
using DevExpress.XtraBars;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Extenders
{
    /// <summary>
    /// Defines interface for a Toolbar Button extender
    /// </summary>
	public interface IBarButtonExtender
	{
		/// <summary>
		/// Returns the popup menu that the extended control uses as its context menu.
		/// </summary>
		PopupMenu GetContextPopupMenu();
		/// <summary>
		/// Returns the currently selected records cast to T. T must be a reference type.
		/// </summary>
		List<T> GetSelectedRecords<T>() where T : class;
	}
}
