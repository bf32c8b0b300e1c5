/*
 * Fluent builder for a DevExpress SuperToolTip. Each With method changes or appends to the one
 * tooltip held in fToolTip and returns the same builder, so calls chain. Build hands back that
 * tooltip. The item order follows the call order. HTML is off for the tooltip, and only the footer
 * item turns it on for itself.
 */
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Builders.Tooltips
{
    internal sealed class TooltipBuilder : ITooltipBuilder
    {
        /// <summary>
        /// Created once per builder, and Build returns this same object, so With calls made after
        /// Build still change a tooltip already handed out.
        /// </summary>
        private readonly SuperToolTip fToolTip = new SuperToolTip { AllowHtmlText = DefaultBoolean.False };

        public TooltipBuilder()
        {
        }

        ITooltipBuilder ITooltipBuilder.Default()
        {
            // Returns a separate empty builder instead of clearing this one, so the current
            // tooltip is left untouched.
            return new TooltipBuilder();
        }

        SuperToolTip ITooltipBuilder.Build()
        {
            return fToolTip;
        }

        ITooltipBuilder ITooltipBuilder.WithMaxWidth(int maxWidth)
        {
            fToolTip.MaxWidth = maxWidth;

            return this;
        }

        ITooltipBuilder ITooltipBuilder.WithCaption(string caption)
        {
            Argument.CheckNotNull(caption, nameof(caption));

            fToolTip.Items.AddTitle(caption);

            return this;
        }

        ITooltipBuilder ITooltipBuilder.WithContent(params string[] lines)
        {
            Argument.CheckNotNull(lines, nameof(lines));

            // A separator goes in only when items already exist. For example, WithCaption("T")
            // then WithContent("a", "b") gives T, separator, a, b, while WithContent first gives
            // just a, b. An empty lines array still adds the separator when items exist.
            if (fToolTip.Items.Count > 0)
            {
                fToolTip.Items.AddSeparator();
            }

            foreach (string line in lines)
            {
                fToolTip.Items.Add(line);
            }

            return this;
        }

        ITooltipBuilder ITooltipBuilder.WithSeparator()
        {
            fToolTip.Items.AddSeparator();

            return this;
        }

        ITooltipBuilder ITooltipBuilder.WithItem(ToolTipItem item)
        {
            Argument.CheckNotNull(item, nameof(ToolTipItem));

            fToolTip.Items.Add(item);

            return this;
        }

        ITooltipBuilder ITooltipBuilder.WithFooter(string footer)
        {
            Argument.CheckNotNull(footer, nameof(footer));

            // The footer is always preceded by a separator, even on an otherwise empty tooltip.
            fToolTip.Items.AddSeparator();
            // HTML is enabled on this item alone, so the italic tags render here while the other
            // items stay plain text.
            fToolTip.Items.Add(new ToolTipItem { Text = $"<i>{footer}</i>", AllowHtmlText = DefaultBoolean.True });

            return this;
        }
    }
}
