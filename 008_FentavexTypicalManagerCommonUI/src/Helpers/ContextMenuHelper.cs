/*
 * Adds command-bound entries to a control's popup menu: plain buttons, checkable items grouped
 * under a parent submenu, and buttons that can themselves act as submenu parents. Each entry wraps
 * the caller's execute, canExecute and isVisible delegates in a command. It binds that command
 * with the control's QueryCommandParameter, which supplies the objects the predicates and the
 * action receive. The shorter overloads pass no group separator, index -1 and an empty shortcut,
 * and an out-of-range index appends the entry at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI.Helpers
{
	public class ContextMenuHelper : IContextMenuHelper
	{
		public void AddContextMenuItem(IContextMenuUC contextMenuUC, string caption, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible)
		{
			AddContextMenuItem(contextMenuUC, caption, execute, canExecute, isVisible, false, -1);
		}

		public void AddContextMenuItem(IContextMenuUC contextMenuUC, string caption, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible, bool isBeginGroup, int index)
		{
			AddContextMenuItem(contextMenuUC, caption, execute, canExecute, isVisible, isBeginGroup, index, BarShortcut.Empty);
		}

		public void AddContextMenuItem(IContextMenuUC contextMenuUC, string caption, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible, bool isBeginGroup, int index, BarShortcut shortcut)
		{
			var popupMenu = contextMenuUC.PopupMenu;

			// The count is read before the insert, so it equals the last valid insertion position;
			// an index equal to it appends.
			var totalLinkItems = popupMenu.LinksPersistInfo.Count;

			// The command is built from each delegate's Invoke method, so a null canExecute,
			// execute or isVisible throws here rather than when the menu is used.
			var buttonCommand = new DelegateButtonCommand<IEnumerable<object>>(canExecute.Invoke, execute.Invoke, isVisible.Invoke);

			var barItem = new CommandBarButtonItem(popupMenu.Manager, caption, shortcut);
			barItem.BindCommand(buttonCommand, contextMenuUC.QueryCommandParameter);

			var linkInfo = new LinkPersistInfo(barItem, isBeginGroup);

			// Example: with 3 existing links, index 1 inserts the entry second, while index 3, -1
			// or 7 appends it at position 3.
			popupMenu.LinksPersistInfo.Insert(IsValidContextMenuIndex(index, totalLinkItems) ? index : totalLinkItems, linkInfo);
		}

		public void AddContextMenuSubItem(IContextMenuUC contextMenuUC, string captionParentItem, string captionSubItem, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible, Predicate<IEnumerable<object>> isChecked)
		{
			AddContextMenuSubItem(contextMenuUC, captionParentItem, captionSubItem, execute, canExecute, isVisible, isChecked, false, -1);
		}

		public void AddContextMenuSubItem(IContextMenuUC contextMenuUC, string captionParentItem, string captionSubItem, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible, Predicate<IEnumerable<object>> isChecked, bool isBeginGroup)
		{
			AddContextMenuSubItem(contextMenuUC, captionParentItem, captionSubItem, execute, canExecute, isVisible, isChecked, isBeginGroup, -1);
		}

		public void AddContextMenuSubItem(IContextMenuUC contextMenuUC, string captionParentItem, string captionSubItem, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible, Predicate<IEnumerable<object>> isChecked, bool isBeginGroup, int index)
		{
			var popupMenu = contextMenuUC.PopupMenu;

			var totalLinkItems = popupMenu.LinksPersistInfo.Count;

			var buttonCommand = new DelegateSubButtonCommand<IEnumerable<object>>(canExecute.Invoke, execute.Invoke, isVisible.Invoke, isChecked.Invoke);

			// Sub items are check items, and isChecked goes into the command together with the
			// other predicates.
			var barItem = new CommandBarButtonCheckItem(popupMenu.Manager, captionSubItem);
			barItem.BindCommand(buttonCommand, contextMenuUC.QueryCommandParameter);

			// The parent submenu is looked up by caption and created at the given index only when
			// it is missing, so index and isBeginGroup have no effect once the parent exists.
			var rootBarItem = FindBarSubItemByName(contextMenuUC, captionParentItem, index, totalLinkItems, isBeginGroup);

			rootBarItem.AddItem(barItem);
		}

		public void AddContextMenuParentSubItem(IContextMenuUC contextMenuUC, string captionSubItem, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible)
		{
			AddContextMenuParentSubItem(contextMenuUC, captionSubItem, execute, canExecute, isVisible, false, -1);
		}

		public void AddContextMenuParentSubItem(IContextMenuUC contextMenuUC, string captionSubItem, Action<IEnumerable<object>> execute, Predicate<IEnumerable<object>> canExecute, Predicate<IEnumerable<object>> isVisible, bool isBeginGroup, int index)
		{
			var popupMenu = contextMenuUC.PopupMenu;

			var totalLinkItems = popupMenu.LinksPersistInfo.Count;

			var buttonCommand = new DelegateParentSubButtonCommand<IEnumerable<object>>(canExecute.Invoke, execute.Invoke, isVisible.Invoke);

			var barItem = new CommandBarButtonSubItem(popupMenu.Manager, captionSubItem);
			barItem.BindCommand(buttonCommand, contextMenuUC.QueryCommandParameter);

			var linkInfo = new LinkPersistInfo(barItem, isBeginGroup);

			popupMenu.LinksPersistInfo.Insert(IsValidContextMenuIndex(index, totalLinkItems) ? index : totalLinkItems, linkInfo);
		}

		private BarSubItem FindBarSubItemByName(IContextMenuUC contextMenuUC, string caption, int index, int totalLinkItems, bool isBeginGroup)
		{
			var popupMenu = contextMenuUC.PopupMenu;

			// Only top-level links are searched, and the first one whose caption matches wins; if
			// that match is not a BarSubItem, the cast yields null, and a new submenu with the
			// same caption is added.
			var result = popupMenu.LinksPersistInfo.Cast<LinkPersistInfo>().Select(info => info.Item).FirstOrDefault(item => item.Caption == caption) as BarSubItem;

			if (result == null)
			{
				result = new BarSubItem(popupMenu.Manager, caption);

				var linkInfo = new LinkPersistInfo(result, isBeginGroup);
				popupMenu.LinksPersistInfo.Insert(IsValidContextMenuIndex(index, totalLinkItems) ? index : totalLinkItems, linkInfo);
			}

			return result;
		}

		private bool IsValidContextMenuIndex(int index, int totalItems)
		{
			// The valid range is 0 through totalItems inclusive, which are exactly the positions
			// where an insert is allowed.
			return (index >= 0) && (index <= totalItems);
		}
	}
}
