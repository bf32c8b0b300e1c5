/*
 * Adds one "manage users" context menu entry. The entry is shown and enabled only when the
 * permission flag given at setup is true. Choosing it raises OnOpenControlCenter without passing
 * on the selection.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Translator = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
    public class UserRightsContextMenuExtender : IUserRightsContextMenuExtender
    {
        private readonly IContextMenuHelper fContextMenuHelper;

        /// <summary>
        /// Set by each ExtendUC call, so a later call changes visibility and enabled state for
        /// every control this instance has already extended.
        /// </summary>
        private bool fHasPermission;

        public event EventHandler OnOpenControlCenter;

        public UserRightsContextMenuExtender(IContextMenuHelper contextMenuHelper)
        {
            contextMenuHelper.CannotBeNull(nameof(IContextMenuHelper));

            fContextMenuHelper = contextMenuHelper;
        }

        public void ExtendUC(IContextMenuUC userControl, bool hasPermission)
        {
            fHasPermission = hasPermission;

            fContextMenuHelper.AddContextMenuItem(
                userControl,
                Translator.GetString("Button_ManageUsers"),
                Execute,
                CanExecute,
                IsVisible);
        }

        private bool IsVisible(IEnumerable<object> items)
        {
            return fHasPermission;
        }

        private bool CanExecute(IEnumerable<object> items)
        {
            return fHasPermission;
        }

        /// <summary>
        /// The selected items are ignored; subscribers decide what to open.
        /// </summary>
        private void Execute(IEnumerable<object> items)
        {
            OnOpenControlCenter?.Invoke(this, EventArgs.Empty);
        }
    }
}
