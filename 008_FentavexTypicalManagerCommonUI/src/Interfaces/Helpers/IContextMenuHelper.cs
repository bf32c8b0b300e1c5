using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Helpers
{
    /// <summary>
    /// Defines an interface to add context menu for a given user control
    /// </summary>
    public interface IContextMenuHelper
    {
        #region Context Menu

        /// <summary>
        /// Adds to the context menu strip in the given user control
        /// </summary>
        /// <param name="contextMenuUC">The context menu UC.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <param name="isVisible">The is visible.</param>
        void AddContextMenuItem(
            IContextMenuUC contextMenuUC,
            string caption,
            Action<IEnumerable<object>> execute,
            Predicate<IEnumerable<object>> canExecute,
            Predicate<IEnumerable<object>> isVisible);

        /// <summary>
        /// Adds a context menu item with caption
        /// </summary>
        /// <param name="contextMenuUC">The context menu UC.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <param name="isVisible">The is visible.</param>
        /// <param name="isBeginGroup">Is begin group.</param>
        /// <param name="index">The index.</param>
        void AddContextMenuItem(
            IContextMenuUC contextMenuUC,
            string caption,
            Action<IEnumerable<object>> execute,
            Predicate<IEnumerable<object>> canExecute,
            Predicate<IEnumerable<object>> isVisible,
            bool isBeginGroup,
            int index);

        /// <summary>
        /// Adds context menu item with shortcut
        /// </summary>
        /// <param name="contextMenuUC">The context menu UC.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <param name="isVisible">The is visible.</param>
        /// <param name="isBeginGroup">Is begin group.</param>
        /// <param name="index">The index.</param>
        /// <param name="shortcut">The shortcut.</param>
        void AddContextMenuItem(
            IContextMenuUC contextMenuUC,
            string caption,
            Action<IEnumerable<object>> execute,
            Predicate<IEnumerable<object>> canExecute,
            Predicate<IEnumerable<object>> isVisible, 
            bool isBeginGroup,
            int index, BarShortcut shortcut);

        /// <summary>
        /// Adds parent sub-item to the context menu underneath it a group of sub-items that are subordinate to it.
        /// A sub-item has the same structure as a main menu item, it has a caption, and an execute action.
        /// </summary>
        /// <param name="contextMenuUC">The context menu UC.</param>
        /// <param name="captionSubItem">The caption sub item.</param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <param name="isVisible">The is visible.</param>
        void AddContextMenuParentSubItem(
            IContextMenuUC contextMenuUC,
            string captionSubItem,
            Action<IEnumerable<object>> execute,
            Predicate<IEnumerable<object>> canExecute,
            Predicate<IEnumerable<object>> isVisible);

        /// <summary>
        /// Adds sub-menu items to the context menu underneath a hierarchical main menu item.
        /// A sub-item has the same structure as a main menu item, it has a caption, and an execute action.
        /// </summary>
        /// <param name="contextMenuUC">The context menu UC.</param>
        /// <param name="captionParentItem">The caption parent item.</param>
        /// <param name="captionSubItem">The caption sub item.</param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <param name="isVisible">The is visible.</param>
        /// <param name="isChecked">The is checked.</param>
        void AddContextMenuSubItem(
            IContextMenuUC contextMenuUC,
            string captionParentItem,
            string captionSubItem,
            Action<IEnumerable<object>> execute,
            Predicate<IEnumerable<object>> canExecute,
            Predicate<IEnumerable<object>> isVisible,
            Predicate<IEnumerable<object>> isChecked);

        /// <summary>
        /// As the overload above, but isBeginGroup additionally controls whether the sub-item
        /// starts a new group within the parent item.
        /// </summary>
        void AddContextMenuSubItem(
            IContextMenuUC contextMenuUC,
            string captionParentItem,
            string captionSubItem,
            Action<IEnumerable<object>> execute,
            Predicate<IEnumerable<object>> canExecute,
            Predicate<IEnumerable<object>> isVisible,
            Predicate<IEnumerable<object>> isChecked, 
            bool isBeginGroup);

        #endregion Context Menu
    }
}
