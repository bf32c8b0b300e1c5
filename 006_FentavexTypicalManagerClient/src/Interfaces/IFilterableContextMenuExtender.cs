/*
 * Adds a filter entry with a caption to a context menu control, signalling after filter edits and
 * on apply.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFilterableContextMenuExtender
	{
		event EventHandler AfterEditFilterString;
		event EventHandler OnApplyFilterString;

		void ExtendUC(IContextMenuUC contextMenuUC, string caption);
	}
}
