/*
 * Carries the previously focused and newly focused tree items for a pending focus change, plus a
 * settable CanFocus flag that starts true.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public class BeforeFocusedNodeChangedEventArgs : EventArgs
	{
		public bool CanFocus { get; set; } = true;

		public BeforeFocusedNodeChangedEventArgs(IType oldNodeItem, IType nodeItem)
		{
			OldNodeItem = oldNodeItem;
			NodeItem = nodeItem;
		}

		public IType OldNodeItem { get; }

		public IType NodeItem { get; }
	}
}
