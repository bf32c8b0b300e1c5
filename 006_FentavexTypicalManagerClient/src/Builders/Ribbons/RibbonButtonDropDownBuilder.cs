/*
 * Fluent builder for one DevExpress BarSubItem, a ribbon item that opens a list of sub-items. Each
 * builder owns one item, which starts Large. Each With call changes that item, Build returns that
 * same object every time, and Default returns a new builder.
 */
using System;
using System.Drawing;
using Castle.Core.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders.Ribbons
{
    internal sealed class RibbonButtonDropDownBuilder : IRibbonButtonDropDownBuilder
    {
        private readonly BarSubItem fBarSubItem = new BarSubItem
        {
            RibbonStyle = RibbonItemStyles.Large
        };

        public RibbonButtonDropDownBuilder()
        {
        }

        IRibbonButtonDropDownBuilder IRibbonButtonDropDownBuilder.Default()
        {
            return new RibbonButtonDropDownBuilder();
        }

        BarSubItem IRibbonButtonDropDownBuilder.Build()
        {
            return fBarSubItem;
        }

        IRibbonButtonDropDownBuilder IRibbonButtonDropDownBuilder.WithCaption([NotNull] string caption)
        {
            caption = caption ?? throw new ArgumentNullException(nameof(caption));
            // The Name prefix here is BarButtonItem, so a sub-item captioned "Tools" is named
            // BarButtonItemTools.
            fBarSubItem.Name = "BarButtonItem" + caption;
            fBarSubItem.Caption = caption;
            return this;
        }

        IRibbonButtonDropDownBuilder IRibbonButtonDropDownBuilder.WithImages(Image image, Image largeImage)
        {
            fBarSubItem.ImageOptions.Image = image;
            fBarSubItem.ImageOptions.LargeImage = largeImage;
            return this;
        }

        IRibbonButtonDropDownBuilder IRibbonButtonDropDownBuilder.WithItems(params BarItem[] items)
        {
            // A null or empty array leaves the sub-item as it is; otherwise the items are appended
            // as its links.
            if (!items.IsNullOrEmpty())
            {
                fBarSubItem.AddItems(items);
            }

            return this;
        }
    }
}
