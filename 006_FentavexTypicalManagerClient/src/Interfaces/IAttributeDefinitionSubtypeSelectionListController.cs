/*
 * Adds selection-list events to the subtype controller: an update notification, a delete check and
 * a cancelable check before managing lists.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionSubtypeSelectionListController : IAttributeDefinitionSubtypeBaseController
	{
		event EventHandler SelectionListsUpdated;
		event CanDeleteItemsEventHandler CanDeleteItems;
		event CancelEventHandler CanManageSelectionLists;
	}
}
