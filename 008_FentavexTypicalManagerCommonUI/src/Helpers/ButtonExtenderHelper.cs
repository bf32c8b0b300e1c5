/*
 * Adds buttons to an IButtonExtender's layout: either a command button bound to caller delegates,
 * or a drop-down button whose popup menu lists the given items in Index order. Each button is
 * wrapped in a LayoutControlItem with no text and handed to the extender's AddLayoutItem with a
 * position index. Both methods are explicit interface implementations, so callers reach them only
 * through IButtonExtenderHelper, and the two drop-down overloads share one private method.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;

namespace Fentavex.TypicalManager.Common.UI.Helpers
{
    public sealed class ButtonExtenderHelper : IButtonExtenderHelper
    {
        void IButtonExtenderHelper.AddCommandButton<T>(IButtonExtender extendedUC, string buttonText, Action<T> execute, Predicate<T> canExecute, Predicate<T> isVisible, Func<T> queryCommandParameter, int index)
        {
            extendedUC.ThrowIfNull(nameof(IButtonExtender));

            // Method groups such as canExecute.Invoke are bound here, so each of the three
            // delegates must be non-null when the button is added, not only when it is clicked.
            var buttonCommand = new DelegateButtonCommand<T>(canExecute: canExecute.Invoke, execute: execute.Invoke, isVisible: isVisible.Invoke);

            // The Name is built from the text, so two buttons with the same caption get the same
            // Name. MinimumSize 94 by 0 keeps the width at least 94 pixels and sets no minimum
            // height.
            var simpleButton = new CommandButton<T>
            {
                Name = "SimpleButton" + buttonText,
                Text = buttonText,
                AutoWidthInLayoutControl = true,
                MinimumSize = new System.Drawing.Size(94, 0)
            };
            simpleButton.BindCommand(buttonCommand, queryCommandParameter);

            var layoutControlItem = new LayoutControlItem { TextVisible = false, Control = simpleButton };

            extendedUC.AddLayoutItem(layoutControlItem, index);
        }

        void IButtonExtenderHelper.AddDropDownButton(IButtonExtender extendedUC, IFentavexDropDownButtonItem topItem, IFentavexDropDownButtonItem[] dropDownButtonItems)
        { 
            // This overload always enables the button and drops the returned control.
            AddDropDownButton(extendedUC, topItem, dropDownButtonItems, true);
        }

        IFentavexDropDownButton IButtonExtenderHelper.AddDropDownButton(IButtonExtender extendedUC, IFentavexDropDownButtonItem topItem, IFentavexDropDownButtonItem[] dropDownButtonItems, bool isEnabled)
        {
            return AddDropDownButton(extendedUC, topItem, dropDownButtonItems, isEnabled);
        }

        private IFentavexDropDownButton AddDropDownButton(IButtonExtender extendedUC, IFentavexDropDownButtonItem topItem, IFentavexDropDownButtonItem[] dropDownButtonItems, bool isEnabled)
        {
            extendedUC.ThrowIfNull(nameof(IButtonExtender));
            topItem.ThrowIfNull(nameof(IFentavexDropDownButtonItem));
            dropDownButtonItems.ThrowIfNull<IFentavexDropDownButtonItem>(nameof(dropDownButtonItems));

            IFentavexDropDownButton dropDownButton = new FentavexDropDownButton();
            // Clicking the main part raises FentavexOnClick, which runs the top item's handler.
            // The top item itself joins the menu only if it is also in dropDownButtonItems.
            dropDownButton.FentavexOnClick += topItem.OnClickEvent;
            
            dropDownButton.Text = topItem.Caption;
            dropDownButton.AutoWidthInLayoutControl = true;
            dropDownButton.MinimumSize = new System.Drawing.Size(94, 0);
            dropDownButton.SetEnabled(isEnabled);

            var popUpMenu = new DXPopupMenu();
            // OrderBy is stable, so items with equal Index keep their array order. Each item gets
            // the button as Parent before it is added.
            foreach (var item in dropDownButtonItems.OrderBy(x => x.Index))
            {
                item.Parent = dropDownButton;
                // Each item must be a FentavexDropDownButtonItem; any other implementation throws
                // InvalidCastException here.
                popUpMenu.Items.Add((FentavexDropDownButtonItem)item);
            }
            dropDownButton.DropDownControl = popUpMenu;

            // The cast needs FentavexDropDownButton to be a DevExpress DropDownButton, or it
            // throws InvalidCastException. The top item's Index sets the layout position.
            var layoutControlItem = new LayoutControlItem { TextVisible = false, Control = (DevExpress.XtraEditors.DropDownButton)dropDownButton };
           
            extendedUC.AddLayoutItem(layoutControlItem, topItem.Index);

            return dropDownButton;
        }
    }
}
