/*
 * Fluent builder for one DevExpress ribbon BarButtonItem. Each builder owns a single button, which
 * starts Large. Every With call changes that button and returns the same builder. Build returns
 * that same button object, so calls made after Build still change the returned button. Default
 * gives a new builder instead of resetting this one. All members are explicit interface
 * implementations, so they can only be called through IRibbonButtonBuilder.
 */
using System;
using System.Drawing;
using Castle.Core.Internal;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Builders.Ribbons
{
    internal sealed class RibbonButtonBuilder : IRibbonButtonBuilder
    {
        private readonly BarButtonItem fBarButton = new BarButtonItem
        {
            RibbonStyle = RibbonItemStyles.Large
        };

        public RibbonButtonBuilder()
        {
        }

        /// <summary>
        /// Ignores this builder's state and returns a new builder that owns a new button.
        /// </summary>
        IRibbonButtonBuilder IRibbonButtonBuilder.Default()
        {
            return new RibbonButtonBuilder();
        }

        BarButtonItem IRibbonButtonBuilder.Build()
        {
            return fBarButton;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.WithCaption([NotNull] string caption)
        {
            caption = caption ?? throw new ArgumentNullException(nameof(caption));
            // The Name comes from the caption: "Save" gives BarButtonItemSave, so two buttons with
            // the same caption get the same Name.
            fBarButton.Name = "BarButtonItem" + caption;
            fBarButton.Caption = caption;
            return this;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.WithToolTip([NotNull] SuperToolTip toolTip)
        {
            fBarButton.SuperTip = toolTip ?? throw new ArgumentNullException(nameof(toolTip));
            return this;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.WithImages(Image image, Image largeImage)
        {
            fBarButton.ImageOptions.Image = image;
            fBarButton.ImageOptions.LargeImage = largeImage;
            return this;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.WithClickEvent(ItemClickEventHandler eventHandler)
        {
            fBarButton.ItemClick += eventHandler;
            return this;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.SmallWithText()
        {
            fBarButton.RibbonStyle = RibbonItemStyles.SmallWithText;
            return this;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.WithTag(
            MenuGroupItemType group,
            MenuItemType item,
            UserPermission permission)
        {
            fBarButton.Tag = new MenuItemTag(item, group, permission);
            return this;
        }

        /// <summary>
        /// A null or empty items array leaves the button unchanged. Otherwise the items are added
        /// to the ribbon's item collection and placed in a popup menu tied to the button's current
        /// Manager, and the button becomes a drop-down that shows that menu.
        /// </summary>
        IRibbonButtonBuilder IRibbonButtonBuilder.WithItems(RibbonControl ribbon, params BarItem[] items)
        {
            if (!items.IsNullOrEmpty())
            {
                ribbon.Items.AddRange(items);
                var popupMenu = new PopupMenu(fBarButton.Manager);
                popupMenu.AddItems(items);
                fBarButton.ButtonStyle = BarButtonStyle.DropDown;
                fBarButton.DropDownControl = popupMenu;
            }

            return this;
        }

        IRibbonButtonBuilder IRibbonButtonBuilder.Placeholder()
        {
            // The button becomes small with no text, and disabled.
            fBarButton.RibbonStyle = RibbonItemStyles.SmallWithoutText;
            fBarButton.Enabled = false;
            return this;
        }
    }
}
