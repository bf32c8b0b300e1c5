/*
 * Fluent builder for a single DevExpress ToolTipItem with text, an image and an optional
 * monospaced font. Each method changes the one item held in the field and returns this builder.
 * Build returns that same item, so later calls still change it.
 */
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders.Tooltips
{
    internal sealed class TooltipItemBuilder : ITooltipItemBuilder
    {
        private readonly ToolTipItem fToolTipItem = new ToolTipItem { AllowHtmlText = DefaultBoolean.False };
        private FontFamily fMonoFont;

        public TooltipItemBuilder()
        {
        }

        /// <summary>
        /// The font is resolved once and then cached: Consolas when an installed family has that
        /// exact name, otherwise the generic monospace family.
        /// </summary>
        private FontFamily MonoFont => fMonoFont ??=
            FontFamily.Families
                .SingleOrDefault(f => f.Name == "Consolas")
            ??
            FontFamily.GenericMonospace;

        ITooltipItemBuilder ITooltipItemBuilder.Default()
        {
            return new TooltipItemBuilder();
        }

        ToolTipItem ITooltipItemBuilder.Build()
        {
            return fToolTipItem;
        }

        ITooltipItemBuilder ITooltipItemBuilder.AsMonospaced()
        {
            // Each call creates a new 8-point Font, because the constructor's default unit is
            // points; it replaces any font set earlier.
            fToolTipItem.Font = new Font(MonoFont, 8, FontStyle.Regular);

            return this;
        }

        ITooltipItemBuilder ITooltipItemBuilder.WithText(string text)
        {
            fToolTipItem.Text = text;

            return this;
        }

        ITooltipItemBuilder ITooltipItemBuilder.WithImage(Bitmap image)
        {
            fToolTipItem.Image = image;

            return this;
        }
    }
}
