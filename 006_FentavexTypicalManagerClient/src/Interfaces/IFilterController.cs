/*
 * Disposable filter controller: edits the filter of an IFilterable from a context menu control and
 * raises OnApplied with an IBaseUC item.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFilterController : IDisposable
	{
		event EventHandler<ItemEventArgs<IBaseUC>> OnApplied;

		void DoOnEditFilter(IFilterable filterable, IContextMenuUC userControl);
	}
}
