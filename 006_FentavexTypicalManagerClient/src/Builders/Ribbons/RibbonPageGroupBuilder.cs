/*
 * Fluent builder for one DevExpress RibbonPageGroup. The group starts expanded, laid out in one
 * row, with no text clipping and no minimizing. The caption, item, tooltip and layout calls all
 * change that one object, and Build returns it. Default gives a new builder.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders.Ribbons
{
    internal sealed class RibbonPageGroupBuilder : IRibbonPageGroupBuilder
    {
        private readonly RibbonPageGroup fRibbonPageGroup = new RibbonPageGroup
        {
            ItemsLayout = RibbonPageGroupItemsLayout.OneRow,
            AllowTextClipping = false,
            AllowMinimize = false,
            State = RibbonPageGroupState.Expanded
        };

        public RibbonPageGroupBuilder()
        {
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.Default()
        {
            return new RibbonPageGroupBuilder();
        }

        RibbonPageGroup IRibbonPageGroupBuilder.Build()
        {
            return fRibbonPageGroup;
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.WithCaption(string caption)
        {
            // Caption is not null-checked here; a null caption gives the Name RibbonPageGroup,
            // because concatenating null adds nothing.
            fRibbonPageGroup.Name = "RibbonPageGroup" + caption;
            fRibbonPageGroup.Text = caption;
            return this;
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.WithItem(BarItem item)
        {
            fRibbonPageGroup.ItemLinks.Add(item);
            return this;
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.WithToolTip(SuperToolTip toolTip)
        {
            fRibbonPageGroup.SuperTip = toolTip;
            // Setting a tooltip also turns on the group's caption button, so through this builder
            // the two always come together.
            fRibbonPageGroup.ShowCaptionButton = true;
            return this;
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.AlignmentFar()
        {
            fRibbonPageGroup.Alignment = RibbonPageGroupAlignment.Far;
            return this;
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.TwoRows()
        {
            // TwoRows and ThreeRows both replace the OneRow default; whichever is called last
            // wins.
            fRibbonPageGroup.ItemsLayout = RibbonPageGroupItemsLayout.TwoRows;
            return this;
        }

        IRibbonPageGroupBuilder IRibbonPageGroupBuilder.ThreeRows()
        {
            fRibbonPageGroup.ItemsLayout = RibbonPageGroupItemsLayout.ThreeRows;
            return this;
        }
    }
}
