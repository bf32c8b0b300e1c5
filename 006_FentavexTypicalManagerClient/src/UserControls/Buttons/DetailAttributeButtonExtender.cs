/*
 * Adds one drop-down button for attribute editing (new, edit, copy and delete) to a grid user
 * control and turns each menu choice into a public event. ExtendUC builds the button through the
 * helper and keeps it, so ShowButtons and SetButtonsEnabled work only after ExtendUC has run.
 * Picking an item also makes it the button's top action, so a plain click then repeats the last
 * choice. Whether the button is editable depends on the user's EditAttributeData permission, read
 * once when the button is built.
 */
using System;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.UserControls.Buttons
{
    partial class DetailAttributeButtonExtender : IDetailAttributeButtonExtender
    {
        #region Attributes

        /// <summary>
        /// Shared helper that builds and attaches the drop-down; it is checked for null in the
        /// constructor.
        /// </summary>
        private readonly IButtonExtenderHelper fButtonExtenderHelper;
        /// <summary>
        /// Set by ExtendUC; it stays null until then, so the visibility and enabled calls would
        /// fail if made first.
        /// </summary>
        private IFentavexDropDownButton fAttributeEditDropdownButton;

        #endregion

        #region Events

        /// <summary>
        /// Raised after the top action has been switched to the chosen item; the sender is that
        /// menu item.
        /// </summary>
        public event EventHandler DoAddNewAttribute;
        public event EventHandler DoEditAttribute;
        public event EventHandler DoCopyAttribute;
        public event EventHandler DoDeleteAttribute;

        #endregion

        #region Constructors

        public DetailAttributeButtonExtender(IUserService userService, IButtonExtenderHelper buttonExtenderHelper)
        {
            // Both dependencies are checked for null here, so the rest of the class uses them
            // without checks.
            fUserService = userService.RequireArgumentNotNull(nameof(IUserService));
            fButtonExtenderHelper = buttonExtenderHelper.RequireArgumentNotNull(nameof(IButtonExtenderHelper));
        }

        #endregion

        #region Methods

        void IDetailAttributeButtonExtender.ExtendUC(IBaseGridUC baseGridUC)
        {
            // The top action starts as "new", matching the first menu entry, until another item is
            // picked.
            IFentavexDropDownButtonItem button = new FentavexDropDownButtonItem(Properties.Resources.GetString("Button_New"), OnDoAddNewAttribute, 1);

            IFentavexDropDownButtonItem[] buttons = new IFentavexDropDownButtonItem[]
            {
                new FentavexDropDownButtonItem(Properties.Resources.GetString("Button_New"), OnDoAddNewAttribute, 1),
                new FentavexDropDownButtonItem(Properties.Resources.GetString("Button_Edit"), OnDoEditAttribute, 2),
                new FentavexDropDownButtonItem(Properties.Resources.GetString("Button_Copy"), OnDoCopyAttribute, 3),
                new FentavexDropDownButtonItem(Properties.Resources.GetString("ButtonDelete"), OnDoDeleteAttribute, 4)
            };
            // The cast throws InvalidCastException when the control does not implement
            // IButtonExtender, and the permission is read only at this point.
            fAttributeEditDropdownButton = fButtonExtenderHelper.AddDropDownButton((IButtonExtender)baseGridUC, button, buttons, HasPermission());
        }

        void IDetailAttributeButtonExtender.ShowButtons(bool isVisible)
        {
            fAttributeEditDropdownButton.SetVisibility(isVisible);
        }

        void IDetailAttributeButtonExtender.SetButtonsEnabled(bool enabled)
        {
            fAttributeEditDropdownButton.SetEnabled(enabled);
        }

        private void SetTopDropDownButton(object sender)
        {
            // Senders that are not menu items are ignored, so only a real menu pick changes the
            // top button.
            if (!(sender is FentavexDropDownButtonItem senderButton))
            {
                return;
            }

            // Copies the caption and handler to the parent, so the next click on the button body
            // raises the same event again.
            senderButton.Parent.Text = senderButton.Caption;
            senderButton.Parent.FentavexOnClick = senderButton.OnClickEvent;
        }

        private void OnDoAddNewAttribute(object sender, EventArgs e)
        {
            SetTopDropDownButton(sender);
            DoAddNewAttribute?.Invoke(sender, e);
        }

        private void OnDoEditAttribute(object sender, EventArgs e)
        {
            SetTopDropDownButton(sender);
            DoEditAttribute?.Invoke(sender, e);
        }

        private void OnDoCopyAttribute(object sender, EventArgs e)
        {
            SetTopDropDownButton(sender);
            DoCopyAttribute?.Invoke(sender, e);
        }

        private void OnDoDeleteAttribute(object sender, EventArgs e)
        {
            SetTopDropDownButton(sender);
            DoDeleteAttribute?.Invoke(sender, e);
        }

        private bool HasPermission()
        {
            return fUserService.HasPermission(UserPermission.EditAttributeData);
        }

        #endregion
    }
}
